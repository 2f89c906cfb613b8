namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.Import.SetupModelMappers
{
    using ObjectModel.Setup;

    /// <summary>
    /// Mapper to map products.
    /// </summary>
    public interface IProductsMapper
    {
        /// <summary>
        /// Maps Products type.
        /// </summary>
        /// <param name="gen4SetupModel">Gen4 Setup model.</param>
        /// <param name="comSetupModel">Common object model setup model.</param>
        /// <returns>List of Products instance.</returns>
        Products Map(CardModel.SetupModel.SetupModel gen4SetupModel, ObjectModel.Setup.SetupModel comSetupModel);
    }
}
