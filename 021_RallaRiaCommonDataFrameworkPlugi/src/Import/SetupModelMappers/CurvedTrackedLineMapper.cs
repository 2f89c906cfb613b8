/*
 * Converts the adaptive-curve tracks in a card-model setup into a list of object-model curved
 * tracked lines. The public Map reads Guidance.Tracks.AdaptiveCurve and sends each non-null curve
 * to the private Map. The private Map starts from the named spatial item fields. It then fills in
 * the geometry, the reference coordinates, the projection and the tagged entity through the
 * injected mappers. Last, it derives the bounding rectangle from the geometry it has just built.
 */
using System.Collections.Generic;
using System.Linq;
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.SetupModel;
using SetupModel = RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.SetupModel.SetupModel;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.Import.SetupModelMappers
{
    public class CurvedTrackedLineMapper : ICurvedTrackedLineMapper
    {
        private readonly INamedSpatialItemMapper _namedSpatialItemMapper;
        private readonly ISpatialProjectionMapper _spatialProjectionMapper;
        private readonly IVariableNumberRepresentationMapper _variableNumberRepresentationMapper;
        private readonly IFileObjectMapper _fileObjectMapper;
        private readonly IGeometryMapper _geometryMapper;
        private readonly IMbrMapper _mbrMapper;
        private readonly ITaggedEntityMapper _taggedEntityMapper;

        /// <summary>
        /// Without arguments, the mapper creates the default concrete helper mappers; the other
        /// constructor lets callers supply their own.
        /// </summary>
        public CurvedTrackedLineMapper() : this(new NamedSpatialItemMapper(), new SpatialProjectionMapper(), new VariableNumberRepresentationMapper(), new FileObjectMapper(), new GeometryMapper(), new MbrMapper(), new TaggedEntityMapper())
        {
        }

        public CurvedTrackedLineMapper(INamedSpatialItemMapper namedSpatialItemMapper, ISpatialProjectionMapper spatialProjectionMapper, IVariableNumberRepresentationMapper variableNumberRepresentationMapper, IFileObjectMapper fileObjectMapper, IGeometryMapper geometryMapper, IMbrMapper mbrMapper, ITaggedEntityMapper taggedEntityMapper)
        {
            _namedSpatialItemMapper = namedSpatialItemMapper;
            _spatialProjectionMapper = spatialProjectionMapper;
            _variableNumberRepresentationMapper = variableNumberRepresentationMapper;
            _fileObjectMapper = fileObjectMapper;
            _geometryMapper = geometryMapper;
            _mbrMapper = mbrMapper;
            _taggedEntityMapper = taggedEntityMapper;
        }

        public List<CurvedTrackedLine> Map(SetupModel gen4SetupModel, ObjectModel.Setup.SetupModel comSetupModel, string setupPath)
        {
            // When AdaptiveCurve is null, the null-conditional gives null and the coalescing
            // operator returns an empty list, so callers always get a list. Null curves are
            // dropped before mapping. A curve that the named-item mapper turns into null still
            // becomes a null entry in the list.
            return gen4SetupModel.Guidance.Tracks.AdaptiveCurve?.Where(x => x != null).Select(x => Map(gen4SetupModel, comSetupModel, x, setupPath)).ToList() ?? new List<CurvedTrackedLine>();
        }

        private CurvedTrackedLine Map(SetupModel gen4SetupModel, ObjectModel.Setup.SetupModel comSetupModel, AdaptiveCurves gen4AdaptiveCurves, string setupPath)
        {
            // The object comes from the named spatial item mapper; if that mapper returns null, no
            // other field is mapped.
            var curvedTrackedLine = _namedSpatialItemMapper.Map<CurvedTrackedLine>(gen4AdaptiveCurves);
            if (curvedTrackedLine == null)
            {
                return null;
            }

            // The curve's Geometry value and setupPath go to the file object mapper, which yields
            // the GeoJSON curve that the geometry mapper turns into the collection.
            var geoJsonAdaptiveCurve = _fileObjectMapper.Map<CardModel.GeoJson.GeoJsonAdaptiveCurve>(gen4AdaptiveCurves.Geometry, setupPath);
            curvedTrackedLine.GeometryCollection = _geometryMapper.Map(geoJsonAdaptiveCurve);

            curvedTrackedLine.ReferenceLatitude = _variableNumberRepresentationMapper.Map(gen4AdaptiveCurves._ReferenceLatitude);
            curvedTrackedLine.ReferenceLongitude = _variableNumberRepresentationMapper.Map(gen4AdaptiveCurves._ReferenceLongitude);

            curvedTrackedLine.SpatialProjection = _spatialProjectionMapper.Map(gen4AdaptiveCurves.SpatialProjection);
            // Tagged entity mapping gets both whole setup models, not only the curve's own tag
            // data.
            curvedTrackedLine.TaggedEntity = _taggedEntityMapper.Map(gen4SetupModel, comSetupModel, gen4AdaptiveCurves.TaggedEntity);
            // This step must stay after the GeometryCollection assignment, because the bounding
            // rectangle is computed from that mapped collection and not from the raw input.
            curvedTrackedLine.Mbr = _mbrMapper.Map(curvedTrackedLine.GeometryCollection);

            return curvedTrackedLine;
        }
    }
}
