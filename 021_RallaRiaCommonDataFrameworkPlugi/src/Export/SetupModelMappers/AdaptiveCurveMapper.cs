/*
 * Converts curved tracked lines from the setup model into protobuf AdaptiveCurves messages. The
 * public Map turns a null list into an empty one and drops lines whose base message cannot be
 * built. For each line, the named-spatial-item mapper creates the message. Reference latitude and
 * longitude go through the variable-number mapper, and the spatial projection through its own
 * mapper. The geometry collection becomes a GeoJSON adaptive curve, which the file-object mapper
 * combines with the card path and a per-line file name to produce the Geometry field.
 */
using System.Collections.Generic;
using System.Linq;
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.GeoJson;
using RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.SetupModel;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.Export.SetupModelMappers
{
    public class AdaptiveCurveMapper : IAdaptiveCurveMapper
    {
        private readonly INamedSpatialItemMapper _namedSpatialItemMapper;
        private readonly ISpatialProjectionMapper _spatialProjectionMapper;
        private readonly IVariableNumberRepresentationMapper _variableNumberRepresentationMapper;
        private readonly IGeometryMapper _geometryMapper;
        private readonly IFileObjectMapper _fileObjectMapper;

        /// <summary>
        /// Chains to the injecting constructor with a new instance of each helper mapper.
        /// </summary>
        public AdaptiveCurveMapper() : this(new NamedSpatialItemMapper(),
                                            new SpatialProjectionMapper(),
                                            new VariableNumberRepresentationMapper(),
                                            new GeometryMapper(),
                                            new FileObjectMapper())
        {
        }

        public AdaptiveCurveMapper(INamedSpatialItemMapper namedSpatialItemMapper,
                                   ISpatialProjectionMapper spatialProjectionMapper,
                                   IVariableNumberRepresentationMapper variableNumberRepresentationMapper,
                                   IGeometryMapper geometryMapper,
                                   IFileObjectMapper fileObjectMapper)
        {
            _namedSpatialItemMapper = namedSpatialItemMapper;
            _spatialProjectionMapper = spatialProjectionMapper;
            _variableNumberRepresentationMapper = variableNumberRepresentationMapper;
            _geometryMapper = geometryMapper;
            _fileObjectMapper = fileObjectMapper;
        }

        public List<AdaptiveCurves> Map(List<CurvedTrackedLine> comCurvedTrackedLines, string cardpath)
        {
            // Null elements are not skipped before mapping; only null results are removed, and a
            // null list gives an empty list.
            return comCurvedTrackedLines?.Select(x => Map(x, cardpath)).Where(x => x != null).ToList() ?? new List<AdaptiveCurves>();
        }

        private AdaptiveCurves Map(CurvedTrackedLine comCurvedTrackedLine, string cardpath)
        {
            // The base message comes from the named-spatial-item mapper rather than the track-data
            // mapper; a null result drops this line.
            var prototypeAdaptiveCurve = _namedSpatialItemMapper.Map<AdaptiveCurves>(comCurvedTrackedLine);

            if (prototypeAdaptiveCurve == null)
            {
                return null;
            }

            // Reference latitude and longitude are both mapped without a null check, unlike the
            // optional spacing handled by the AB mappers.
            prototypeAdaptiveCurve._ReferenceLatitude = _variableNumberRepresentationMapper.Map(comCurvedTrackedLine.ReferenceLatitude);
            prototypeAdaptiveCurve._ReferenceLongitude = _variableNumberRepresentationMapper.Map(comCurvedTrackedLine.ReferenceLongitude);
            prototypeAdaptiveCurve.SpatialProjection = _spatialProjectionMapper.Map(comCurvedTrackedLine.SpatialProjection);
            // Null-conditional access leaves TaggedEntity null when the line has no tagged entity.
            prototypeAdaptiveCurve.TaggedEntity = comCurvedTrackedLine.TaggedEntity?.StringGuid;

            // MapAdaptiveCurve produces the adaptive-curve GeoJSON type. The AdaptiveCurve prefix
            // keeps these names apart from the AbCurve files, and an Id whose ToString gives 3
            // yields AdaptiveCurve3.gjson.
            GeoJsonAdaptiveCurve geoJsonAdaptiveCurve =
                _geometryMapper.MapAdaptiveCurve(comCurvedTrackedLine.GeometryCollection);
            var fileName = "AdaptiveCurve" + comCurvedTrackedLine.Id.ToString() + ".gjson";

            prototypeAdaptiveCurve.Geometry =
                _fileObjectMapper.Map(geoJsonAdaptiveCurve, cardpath, fileName);

            return prototypeAdaptiveCurve;
        }
    }
}
