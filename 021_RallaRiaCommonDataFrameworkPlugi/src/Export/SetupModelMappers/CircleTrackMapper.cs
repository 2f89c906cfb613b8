/*
 * Converts setup-model circle tracks into card-model CircleTrack records. Each record starts from
 * the unique-entity mapper's result and is then filled with name, centre point, radius and heading
 * values, save method, tagged entity, tram-line attributes, optional original spacing and spatial
 * projection. One variable-number mapper serves the radius, heading, offset and spacing fields.
 * Tracks whose base mapping is null are dropped from the list.
 */
using System.Collections.Generic;
using System.Linq;
using RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.SetupModel;
using ComCircleTrack = RallaRia.CommonDataFramework.ObjectModel.Setup.CircleTrack;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.Export.SetupModelMappers
{
    public class CircleTrackMapper : ICircleTrackMapper
    {
        private readonly IDefinedValueRepresentationMapper _definedValueRepresentationMapper;
        private readonly IPointMapper _pointMapper;
        private readonly ITramLineAttributeMapper _tramLineAttributeMapper;
        private readonly IUniqueEntityMapper _uniqueEntityMapper;
        private readonly IVariableNumberRepresentationMapper _variableNumberRepresentationMapper;
        private readonly ISpatialProjectionMapper _spatialProjectionMapper;

        /// <summary>
        /// Supplies the default sub-mappers; the second constructor accepts substitutes as they
        /// are, without null checks.
        /// </summary>
        public CircleTrackMapper() :
            this(new DefinedValueRepresentationMapper(), new PointMapper(), new TramLineAttributeMapper(), new UniqueEntityMapper(), new VariableNumberRepresentationMapper(),
                new SpatialProjectionMapper())
        {
        }

        public CircleTrackMapper(IDefinedValueRepresentationMapper definedValueRepresentationMapper, IPointMapper pointMapper, ITramLineAttributeMapper tramLineAttributeMapper,
            IUniqueEntityMapper uniqueEntityMapper, IVariableNumberRepresentationMapper variableNumberRepresentationMapper, ISpatialProjectionMapper spatialProjectionMapper)
        {
            _definedValueRepresentationMapper = definedValueRepresentationMapper;
            _pointMapper = pointMapper;
            _tramLineAttributeMapper = tramLineAttributeMapper;
            _uniqueEntityMapper = uniqueEntityMapper;
            _variableNumberRepresentationMapper = variableNumberRepresentationMapper;
            _spatialProjectionMapper = spatialProjectionMapper;
        }

        public List<CircleTrack> Map(List<ComCircleTrack> comCircleTracks)
        {
            // A null input list gives an empty list, and null per-track results are filtered out,
            // so callers never receive null entries.
            return comCircleTracks?.Select(Map).Where(x => x != null).ToList() ?? new List<CircleTrack>();
        }

        private CircleTrack Map(ComCircleTrack comCircleTrack)
        {
            var circleTrack = _uniqueEntityMapper.Map<CircleTrack>(comCircleTrack);
            // A null base record means this track has no output and later fields are never read
            // from it.
            if (circleTrack == null)
            {
                return null;
            }

            circleTrack.Name = comCircleTrack.Name;
            circleTrack.CenterPoint = _pointMapper.Map(comCircleTrack.CenterPoint);
            // The edge radius, radial heading and radius offset each pass through the same
            // variable-number mapper, so they share its unit and representation handling.
            circleTrack._CircleEdgeRadius = _variableNumberRepresentationMapper.Map(comCircleTrack.CircleEdgeRadius);
            circleTrack._RadialHeading = _variableNumberRepresentationMapper.Map(comCircleTrack.RadialHeading);
            circleTrack._RadiusOffset = _variableNumberRepresentationMapper.Map(comCircleTrack.RadiusOffset);
            circleTrack._SaveMethod = _definedValueRepresentationMapper.Map(comCircleTrack.SaveMethod);
            // Unlike boundaries, a tagged entity here is passed through by its StringGuid
            // regardless of its name, and becomes null only when there is no tagged entity.
            circleTrack.TaggedEntity = comCircleTrack.TaggedEntity?.StringGuid;
            circleTrack.TramLineAttributes = _tramLineAttributeMapper.Map(comCircleTrack.TramLineAttributes);
            // The spacing is mapped only when the source has one set, so without it the output
            // field keeps its default instead of receiving a mapped empty value.
            if (comCircleTrack._OriginalTrackSpacing != null)
            {
                circleTrack._OriginalTrackSpacing = _variableNumberRepresentationMapper.Map(comCircleTrack.OriginalTrackSpacing);
            }

            // The projection is mapped last; the record is then complete and returned to the list
            // mapping.
            circleTrack.SpatialProjection = _spatialProjectionMapper.Map(comCircleTrack.SpatialProjection);
            return circleTrack;
        }
    }
}
