/*
 * Converts the circle tracks in a protobuf setup model's guidance section into common-model
 * CircleTrack objects. The public Map reads the track list, skips null entries, and sends each
 * track through the private Map. The private Map first builds the object with the unique-entity
 * mapper, then fills each property by passing the matching protobuf field to a dedicated
 * sub-mapper. The parameterless constructor wires in default sub-mappers, and the other
 * constructor lets callers supply their own.
 */
using RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.SetupModel;
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using RallaRia.Representation.RepresentationSystem;
using RallaRia.CommonDataFramework.ObjectModel;
using System.Collections.Generic;
using System.Linq;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.Import.SetupModelMappers
{
    public class CircleTrackMapper:ICircleTrackMapper
    {
        private readonly IDefinedValueRepresentationMapper _definedValueRepresentationMapper;
        private readonly IPointMapper _pointMapper;
        private readonly ITramLineAttributeMapper _tramLineAttributeMapper;
        private readonly IVariableNumberRepresentationMapper _variableNumberRepresentationMapper;
        private readonly IUniqueEntityMapper _uniqueEntityMapper;
        private readonly ITaggedEntityMapper _taggedEntityMapper;
        private readonly ISpatialProjectionMapper _spatialProjectionMapper;
        /// <summary>
        /// Creates one default instance of each sub-mapper, so each CircleTrackMapper built this
        /// way has its own set.
        /// </summary>
        public CircleTrackMapper():this(new DefinedValueRepresentationMapper(), new PointMapper(), new TramLineAttributeMapper(), new VariableNumberRepresentationMapper(), new UniqueEntityMapper(), new TaggedEntityMapper(), new SpatialProjectionMapper())
        {

        }

        public CircleTrackMapper(IDefinedValueRepresentationMapper definedValueRepresentationMapper, IPointMapper pointMapper, ITramLineAttributeMapper tramLineAttributeMapper, IVariableNumberRepresentationMapper variableNumberRepresentationMapper, IUniqueEntityMapper uniqueEntityMapper, ITaggedEntityMapper taggedEntityMapper, ISpatialProjectionMapper spatialProjectionMapper)
        {
            _definedValueRepresentationMapper = definedValueRepresentationMapper;
            _pointMapper = pointMapper;
            _tramLineAttributeMapper = tramLineAttributeMapper;
            _variableNumberRepresentationMapper = variableNumberRepresentationMapper;
            _uniqueEntityMapper = uniqueEntityMapper;
            _taggedEntityMapper = taggedEntityMapper;
            _spatialProjectionMapper = spatialProjectionMapper;
        }

        public List<RallaRia.CommonDataFramework.ObjectModel.Setup.CircleTrack> Map(RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.SetupModel.SetupModel gen4SetupModel, RallaRia.CommonDataFramework.ObjectModel.Setup.SetupModel comSetupModel)
        {
            // A model lacking Guidance or Tracks is treated like one whose track list is
            // null.
            var gen4Readers = gen4SetupModel.Guidance?.Tracks?.CircleTrack;

            // If the source list is missing, this returns a new empty list, never null. Null
            // source entries are filtered out, but a track whose private Map returns null still
            // becomes a null element in the result.
            return gen4Readers?.Where(x => x != null)
                .Select(s => Map(gen4SetupModel, comSetupModel, s))
                .ToList() ?? new List<RallaRia.CommonDataFramework.ObjectModel.Setup.CircleTrack>();
        }


        private RallaRia.CommonDataFramework.ObjectModel.Setup.CircleTrack Map(
            RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.SetupModel.SetupModel gen4SetupModel,
            RallaRia.CommonDataFramework.ObjectModel.Setup.SetupModel comSetupModel,
            RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.SetupModel.CircleTrack gen4CircleTrack)
        {
            // Every later assignment depends on this object, so the method returns null before
            // touching any sub-mapper when the unique-entity mapper returns null.
            var com = _uniqueEntityMapper.Map<RallaRia.CommonDataFramework.ObjectModel.Setup.CircleTrack>(gen4CircleTrack);
            if (com == null) return null;

            com.CenterPoint = _pointMapper.Map(gen4CircleTrack.CenterPoint);
            // The radius, heading and offset come from the underscore-prefixed protobuf fields,
            // and each is mapped the same way.
            com.CircleEdgeRadius = _variableNumberRepresentationMapper.Map(gen4CircleTrack._CircleEdgeRadius);
            com.RadialHeading = _variableNumberRepresentationMapper.Map(gen4CircleTrack._RadialHeading);
            com.RadiusOffset = _variableNumberRepresentationMapper.Map(gen4CircleTrack._RadiusOffset);

            com.SaveMethod = _definedValueRepresentationMapper.Map(gen4CircleTrack._SaveMethod);
            // Only the tagged-entity mapper receives both whole setup models as well as the
            // track's own field.
            com.TaggedEntity = _taggedEntityMapper.Map(gen4SetupModel,comSetupModel,gen4CircleTrack.TaggedEntity);
            com.TramLineAttributes = _tramLineAttributeMapper.Map(gen4CircleTrack.TramLineAttributes);
            // RadialShift does not come from the source track. It is always set to zero in the
            // first default unit of the radius-shift representation, and First() throws if that
            // representation lists no default units.
            com.RadialShift = new VariableNumber(RepresentationInstanceList.vrRadiusShift.DomainId, RepresentationInstanceList.vrRadiusShift.UnitOfMeasureDefaults.First().DomainID, 0d);
            com.SpatialProjection = _spatialProjectionMapper.Map(gen4CircleTrack.SpatialProjection);
            return com;
        }
    }
}
