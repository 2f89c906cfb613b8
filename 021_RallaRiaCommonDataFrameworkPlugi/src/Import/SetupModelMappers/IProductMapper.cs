namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.Import.SetupModelMappers
{
    using CardModel.SetupModel;

    using ObjectModel.Setup;

    /// <summary>
    /// Mapper to map product.
    /// </summary>
    public interface IProductMapper
    {
        /// <summary>
        /// Maps a new instance of product T by Gen4 product type instance.
        /// </summary>
        /// <param name="gen4Product">Gen4 product type instance.</param>
        /// <typeparam name="T">Type of CDF product.</typeparam>
        /// <returns>Instance of product.</returns>
        T Map<T>(CardModel.SetupModel.Product gen4Product) where T : ObjectModel.Setup.Product, new();
    }
}
