/*
 * Builds a card-model track of caller-chosen type T from a setup-model track. The spatial item
 * mapper creates and fills the base object, then this mapper adds the name and a spatial
 * projection.
 */
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.SetupModel;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.Export.SetupModelMappers
{
    public class TrackDataMapper : ITrackDataMapper
    {
        private readonly ISpatialItemMapper       _spatialItemMapper;
        private readonly ISpatialProjectionMapper _spatialProjectionMapper;

        public TrackDataMapper()
            : this(new SpatialItemMapper(), new SpatialProjectionMapper())
        {
        }

        public TrackDataMapper(ISpatialItemMapper spatialItemMapper, ISpatialProjectionMapper spatialProjectionMapper)
        {
            _spatialItemMapper       = spatialItemMapper;
            _spatialProjectionMapper = spatialProjectionMapper;
        }

        public T Map<T>(ObjectModel.Setup.TrackData comTrackData) where T : ProtobufMappers.CardModel.SetupModel.TrackData, new()
        {
            // A null from the spatial item mapper stops the chain and is returned as null, so Name
            // and SpatialProjection are set only on an object that mapper produced.
            var gen4TrackData = _spatialItemMapper.Map<T>(comTrackData);
            if (gen4TrackData == null)
            {
                return null;
            }

            gen4TrackData.Name              = comTrackData.Name;
            // The default projection mapper accepts a null SpatialProjection and supplies
            // defaults, so the track still gets a projection object.
            gen4TrackData.SpatialProjection = _spatialProjectionMapper.Map(comTrackData.SpatialProjection);
            return gen4TrackData;
        }
    }
}
