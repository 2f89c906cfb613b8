/*
 * Converts the Gen4 setup model's AB curve tracks into common-model ABCurve objects. The public
 * Map walks the non-null curves. For each one, the private Map lets the track data mapper create
 * the target object and then fills it from the other mappers, with the curve geometry read through
 * a file object resolved with setupPath. Geometry is assigned first because the segment count and
 * the Mbr value are both derived from the resulting geometry collection.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.GeoJson;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.Import.SetupModelMappers
{
    public class AbCurveMapper : IAbCurveMapper
    {
        private readonly ITrackDataMapper _trackDataMapper;
        private readonly ITramLineAttributeMapper _tramLineAttributeMapper;
        private readonly IPointMapper _pointMapper;
        private readonly IVariableNumberRepresentationMapper _variableNumberRepresentationMapper;
        private readonly IFileObjectMapper _fileObjectMapper;
        private readonly IGeometryMapper _geometryMapper;
        private readonly IMbrMapper _mbrMapper;
        /// <summary>
        /// Shape Id matched when picking the geometry whose points give NumberOfSegments.
        /// </summary>
        private const int _trackOCurveType = 2;
        private readonly ITaggedEntityMapper _taggedEntityMapper;

        public AbCurveMapper() : this(new TrackDataMapper(), new TramLineAttributeMapper(), new PointMapper(),
            new VariableNumberRepresentationMapper(), new FileObjectMapper(), new GeometryMapper(), new MbrMapper(),
            new TaggedEntityMapper())
        {
        }

        public AbCurveMapper(ITrackDataMapper trackDataMapper,
                            ITramLineAttributeMapper tramLineAttributeMapper,
                            IPointMapper pointMapper,
                            IVariableNumberRepresentationMapper variableNumberRepresentationMapper,
                            IFileObjectMapper fileObjectMapper,
                            IGeometryMapper geometryMapper,
                            IMbrMapper mbrMapper,
                            ITaggedEntityMapper taggedEntityMapper)
        {
            _trackDataMapper = trackDataMapper;
            _tramLineAttributeMapper = tramLineAttributeMapper;
            _pointMapper = pointMapper;
            _variableNumberRepresentationMapper = variableNumberRepresentationMapper;
            _fileObjectMapper = fileObjectMapper;
            _geometryMapper = geometryMapper;
            _mbrMapper = mbrMapper;
            _taggedEntityMapper = taggedEntityMapper;
        }

        public List<ABCurve> Map(CardModel.SetupModel.SetupModel gen4SetupModel, SetupModel comSetupModel, string setupPath)
        {
            // A null ABCurve collection gives an empty list. A curve whose track data maps to null
            // stays in the list as a null entry, because no filter follows the Select.
            return gen4SetupModel.Guidance.Tracks.ABCurve?.Where(x => x != null)
                .Select(c => Map(gen4SetupModel, comSetupModel, c, setupPath)).ToList() ?? new List<ABCurve>();
        }

        private ABCurve Map(CardModel.SetupModel.SetupModel gen4SetupModel, SetupModel comSetupModel, CardModel.SetupModel.ABCurve gen4AbCurve, string setupPath)
        {
            var setupModel = _trackDataMapper.Map<ABCurve>(gen4AbCurve);
            // Without track data nothing else is mapped for this curve.
            if (setupModel == null)
                return null;

            // The curve's geometry reference is mapped together with setupPath into a
            // GeoJsonABCurve file object, which the geometry mapper turns into the collection used
            // further down.
            GeoJsonABCurve geometryFileObject = _fileObjectMapper.Map<CardModel.GeoJson.GeoJsonABCurve>(gen4AbCurve.Geometry, setupPath);
            setupModel.GeometryCollection = _geometryMapper.Map(geometryFileObject);
            setupModel.TaggedEntity = _taggedEntityMapper.Map(gen4SetupModel, comSetupModel, gen4AbCurve.TaggedEntity);
            setupModel.TramLineAttribute = _tramLineAttributeMapper.Map(gen4AbCurve.TramLineAttributes);
            setupModel.APoint = _pointMapper.Map(gen4AbCurve.APoint);
            setupModel.BPoint = _pointMapper.Map(gen4AbCurve.BPoint);
            setupModel.Heading = _variableNumberRepresentationMapper.Map(gen4AbCurve._Heading);
            // Picks the single geometry whose shape Id is 2 and counts its points, so a matching
            // shape with 15 points gives 15. A missing collection, no match or null Points leaves
            // an int? null, which Convert.ToInt64(object) turns into 0. More than one match makes
            // SingleOrDefault throw, and a matching shape that is not a MultiPoint makes the cast
            // throw.
            setupModel.NumberOfSegments = Convert.ToInt64(((MultiPoint)setupModel.GeometryCollection?.SingleOrDefault(x => x.Shape?.Id == _trackOCurveType)?.Shape)?.Points?.Count);
            // Must follow the geometry assignment, since Mbr is computed from that collection.
            setupModel.Mbr = _mbrMapper.Map(setupModel.GeometryCollection);
            setupModel.OriginalTrackSpacing = _variableNumberRepresentationMapper.Map(gen4AbCurve._OriginalTrackSpacing);

            return setupModel;
        }
    }
}
