/*
 * Builds an object-model TrackData, or a subtype of it, from a protobuf TrackData in two steps:
 * the named-spatial-item mapper creates the result and fills its base fields, then the spatial
 * projection is mapped onto it.
 */
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.SetupModel;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.Import.SetupModelMappers
{
	public class TrackDataMapper : ITrackDataMapper
	{
		private readonly INamedSpatialItemMapper _namedSpatialItemMapper;
		private readonly ISpatialProjectionMapper _spatialProjectionMapper;
		public TrackDataMapper() : this(new NamedSpatialItemMapper(), new SpatialProjectionMapper())
		{}

		public TrackDataMapper(INamedSpatialItemMapper namedSpatialItemMapper, ISpatialProjectionMapper spatialProjectionMapper)
		{
			_namedSpatialItemMapper = namedSpatialItemMapper;
			_spatialProjectionMapper = spatialProjectionMapper;
		}

		/// <summary>
		/// T must derive from TrackData and have a public parameterless constructor, so one method
		/// can return any derived track-data type.
		/// </summary>
		public T Map<T>(RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.SetupModel.TrackData gen4TrackData) where T : RallaRia.CommonDataFramework.ObjectModel.Setup.TrackData, new()
		{
			var trackData = _namedSpatialItemMapper.Map<T>(gen4TrackData);
			// Returning here keeps the projection step from assigning onto a null result.
			if (trackData == null) return null;

			// With the default SpatialProjectionMapper, a null source projection leaves
			// SpatialProjection null.
			trackData.SpatialProjection = _spatialProjectionMapper.Map(gen4TrackData.SpatialProjection);

			return trackData;
		}
	}
}
