namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.Import.SetupModelMappers
{
    using System.Collections.Generic;

    using CardModel.SetupModel;

    using ObjectModel.Setup;

    /// <summary>
    /// Mapper class for User-Defined Types.
    /// </summary>
    public interface IUserDefinedTypeMapper
    {
        /// <summary>
        /// Maps the User-Defined Types from the Gen4 values to CDF values.
        /// </summary>
        /// <param name="userDefinedTypes">The Gen4 User-Defined Types.</param>
        /// <returns>The CDF User-Defined Types.</returns>
        List<ObjectModel.Setup.UserDefinedType> Map(List<CardModel.SetupModel.UserDefinedType> userDefinedTypes);
    }
}
