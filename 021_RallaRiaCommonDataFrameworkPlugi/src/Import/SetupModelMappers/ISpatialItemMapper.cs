namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.Import.SetupModelMappers
{
    using ObjectModel.Setup;

    /// <summary>
    /// Mapper to map spatial item.
    /// </summary>
    public interface ISpatialItemMapper
    {
        /// <summary>
        /// Maps <see cref="CardModel.SetupModel.SpatialItem"/> instance.
        /// </summary>
        /// <param name="gen4SpatialItem">GPS+ SpatialItem instance.</param>
        /// <returns>SpatialItem instance.</returns>
        T Map<T>(CardModel.SetupModel.SpatialItem gen4SpatialItem) where T : SpatialItem, new();

        /// <summary>
        /// Maps <see cref="CardModel.SetupModel.UniqueNamedEntity"/> instance.
        /// </summary>
        /// <param name="gen4UniqueNamedEntity">GPS+ UniqueNamedEntity instance.</param>
        /// <returns>SpatialItem instance.</returns>
        T Map<T>(CardModel.SetupModel.UniqueNamedEntity gen4UniqueNamedEntity) where T : SpatialItem, new();
    }
}
