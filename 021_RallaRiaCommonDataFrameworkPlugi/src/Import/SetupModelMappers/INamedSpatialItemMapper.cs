namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.Import.SetupModelMappers
{
    using ObjectModel.Setup;

    /// <summary>
    /// Mapper to map NamedSpatialItem.
    /// </summary>
    public interface INamedSpatialItemMapper
    {
        /// <summary>
        /// Maps NamedSpatialItem type.
        /// </summary>
        /// <param name="gen4SpatialItem">GPS+ NamedSpatialItem instance.</param>
        /// <returns>NamedSpatialItem instance.</returns>
        T Map<T>(CardModel.SetupModel.NamedSpatialItem gen4SpatialItem) where T : SpatialItem, new();
    }
}
