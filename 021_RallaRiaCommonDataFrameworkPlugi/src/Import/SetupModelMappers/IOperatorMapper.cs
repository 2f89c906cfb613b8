namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.Import.SetupModelMappers
{
    using System.Collections.Generic;

    using Protobuf = CardModel.SetupModel;
    using ObjectModel.Setup;

    /// <summary>
    /// Mapper for <see cref="Operator"/> mapping.
    /// </summary>
    public interface IOperatorMapper
    {
        /// <summary>
        /// Maps <see cref="List{Operator}"/> instance.
        /// </summary>
        /// <param name="operators">Collection of operator.</param>
        /// <returns>Collection of <see cref="ObjectModel.Setup.Operator"/>.</returns>
        List<Operator> Map(List<Protobuf.Operator> operators);

        /// <summary>
        /// Maps <see cref="ObjectModel.Setup.Operator"/>
        /// </summary>
        /// <param name="operators">Protobuf <see cref="Protobuf.Operator"/> instance.</param>
        /// <returns>Instance of <see cref="ObjectModel.Setup.Operator"/>.</returns>
        Operator Map(Protobuf.Operator operators);
    }
}
