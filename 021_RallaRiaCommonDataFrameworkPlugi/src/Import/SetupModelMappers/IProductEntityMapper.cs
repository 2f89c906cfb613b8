namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.Import.SetupModelMappers
{
    using CardModel.SetupModel;

    using Product = CardModel.SetupModel.Product;

    /// <summary>
    /// Mapper to map entity of product.
    /// </summary>
    public interface IProductEntityMapper
    {
        /// <summary>
        /// Maps entity of <see cref="Product"/>
        /// </summary>
        /// <param name="gen4Product">Gen4 product instance.</param>
        /// <param name="gen4SetupModel">Gen4 setup instance.</param>
        /// <param name="comSetupModel">Common object model setup instance.</param>
        /// <returns>Product entity instance.</returns>
        ObjectModel.Setup.Product Map(Product gen4Product, SetupModel gen4SetupModel, ObjectModel.Setup.SetupModel comSetupModel);
    }
}
