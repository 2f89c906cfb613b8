/*
 * Maps a Gen4 named spatial item by first delegating the spatial part to a SpatialItemMapper for
 * the requested type. It then copies the name onto the result. A null result from the inner mapper
 * is passed through as null without touching the name.
 */
namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.Import.SetupModelMappers
{
    using RallaRia.CommonDataFramework.ObjectModel.Setup;

    using Gen4 = RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel;

    public class NamedSpatialItemMapper : INamedSpatialItemMapper
    {
        private readonly ISpatialItemMapper _spatialItemMapper;

        public NamedSpatialItemMapper()
            : this(new SpatialItemMapper())
        {
        }

        public NamedSpatialItemMapper(ISpatialItemMapper spatialItemMapper)
        {
            _spatialItemMapper = spatialItemMapper;
        }

        public T Map<T>(Gen4.SetupModel.NamedSpatialItem gen4SpatialItem) where T : SpatialItem, new()
        {
            var spatialItem = this._spatialItemMapper.Map<T>(gen4SpatialItem);
            if (spatialItem == null)
                return null;

            // Runs only after a non-null result, so the name is never set on a missing item.
            spatialItem.Name = gen4SpatialItem.Name;

            return spatialItem;
        }
    }
}
