namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.Import.SetupModelMappers
{
    using System.Collections.Generic;

    using CardModel.SetupModel;

    using ObjectModel.Setup;

    /// <summary>
    /// Mapper class for User-Defined Type Instances.
    /// </summary>
    public interface IUserDefinedTypeInstanceMapper
    {
        /// <summary>
        /// Maps the User-Defined Type Instances from the Gen4 to the CDF Setup Model.
        /// </summary>
        /// <param name="userDefinedTypeInstances">The Gen4 User-Defined Type Instances.</param>
        /// <returns>The CDF Setup Model User-Defined Type Instances.</returns>
        List<ObjectModel.Setup.UserDefinedTypeInstance> Map(List<CardModel.SetupModel.UserDefinedTypeInstance> userDefinedTypeInstances);

        /// <summary>
        /// Maps the User-Defined Type Instance from the Gen4 to the CDF Setup Model.
        /// </summary>
        /// <param name="gen4UserDefinedTypeInstance">The Gen4 User-Defined Type Instance.</param>
        /// <returns>The CDF Setup Model User-Defined Type Instance.</returns>
        ObjectModel.Setup.UserDefinedTypeInstance Map(CardModel.SetupModel.UserDefinedTypeInstance gen4UserDefinedTypeInstance);
    }
}
