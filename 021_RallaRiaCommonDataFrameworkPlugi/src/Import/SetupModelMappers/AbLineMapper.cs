/*
 * Converts the Gen4 setup model's AB line tracks into common-model ABLine objects. The public Map
 * skips null source lines, maps each remaining line through the private Map and drops the null
 * results, so the returned list can be shorter than the source. For each line the track data
 * mapper creates the target, and the other mappers fill in save method, tagged entity, tram line
 * attributes, A and B points, heading and original track spacing.
 */
using System.Collections.Generic;
using System.Linq;
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using GenAbLine = RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.SetupModel.ABLine;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.Import.SetupModelMappers
{
    public class AbLineMapper : IAbLineMapper
    {
        private readonly IDefinedValueRepresentationMapper _definedValueRepresentationMapper;
        private readonly ITrackDataMapper _trackDataMapper;
        private readonly ITramLineAttributeMapper _tramLineAttributeMapper;
        private readonly IPointMapper _pointMapper;
        private readonly IVariableNumberRepresentationMapper _variableNumberRepresentationMapper;
        private readonly ITaggedEntityMapper _taggedEntityMapper;

        /// <summary>
        /// The default constructor builds each collaborator itself; the other one takes them as
        /// arguments so they can be substituted.
        /// </summary>
        public AbLineMapper() : this(new DefinedValueRepresentationMapper(), new TrackDataMapper(), new TramLineAttributeMapper(), new PointMapper(), new VariableNumberRepresentationMapper(), new TaggedEntityMapper()) { }

        public AbLineMapper(IDefinedValueRepresentationMapper definedValueRepresentationMapper,
                            ITrackDataMapper trackDataMapper, 
                            ITramLineAttributeMapper tramLineAttributeMapper,
                            IPointMapper pointMapper,
                            IVariableNumberRepresentationMapper variableNumberRepresentationMapper,
                            ITaggedEntityMapper taggedEntityMapper)
        {
            _definedValueRepresentationMapper = definedValueRepresentationMapper;
            _trackDataMapper = trackDataMapper;
            _tramLineAttributeMapper = tramLineAttributeMapper;
            _pointMapper = pointMapper;
            _variableNumberRepresentationMapper = variableNumberRepresentationMapper;
            _taggedEntityMapper = taggedEntityMapper;
        }

        public List<ABLine> Map(CardModel.SetupModel.SetupModel gen4SetupModel, SetupModel comSetupModel)
        {
            // A null ABLine collection gives an empty list, and lines whose track data maps to
            // null are removed by the second Where.
            return gen4SetupModel.Guidance.Tracks.ABLine?.Where(x => x != null).Select(s => Map(gen4SetupModel, comSetupModel, s)).Where(x => x != null).ToList() ??
                   new List<ABLine>();
        }

        private ABLine Map(CardModel.SetupModel.SetupModel gen4SetupModel, SetupModel comSetupModel, GenAbLine gen4AbLine)
        {
            // Track data creates the object that the following assignments fill in. A
            // null result skips the record, as in the curve mapper.
            var comAbLine = _trackDataMapper.Map<ABLine>(gen4AbLine);
            if (comAbLine == null)
                return null;
            // Save method goes through the defined value mapper, the only field here that uses it.
            comAbLine.SaveMethod = _definedValueRepresentationMapper.Map(gen4AbLine._SaveMethod);
            // The tagged entity mapper receives both whole setup models besides the line's own
            // tagged entity.
            comAbLine.TaggedEntity = _taggedEntityMapper.Map(gen4SetupModel, comSetupModel, gen4AbLine.TaggedEntity);
            comAbLine.TramLineAttributes = _tramLineAttributeMapper.Map(gen4AbLine.TramLineAttributes);
            comAbLine.APoint = _pointMapper.Map(gen4AbLine.APoint);
            comAbLine.BPoint = _pointMapper.Map(gen4AbLine.BPoint);
            comAbLine.Heading = _variableNumberRepresentationMapper.Map(gen4AbLine._Heading);
            comAbLine.OriginalTrackSpacing = _variableNumberRepresentationMapper.Map(gen4AbLine._OriginalTrackSpacing);
            return comAbLine;
        }
    }
}
