/*
 * Converts setup-model AB lines into protobuf ABLine messages, with no geometry file involved. The
 * track-data mapper builds the base message. The injected helper mappers then fill the save
 * method, tagged entity, tram-line attributes, A and B points, heading and optional original track
 * spacing. Lines the base mapper cannot build are left out of the result.
 */
using System.Collections.Generic;
using System.Linq;
using RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.SetupModel;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.Export.SetupModelMappers
{
    public class AbLineMapper : IAbLineMapper
    {
        private readonly IDefinedValueRepresentationMapper _definedValueRepresentationMapper;
        private readonly ITrackDataMapper _trackDataMapper;
        private readonly ITramLineAttributeMapper _tramLineAttributeMapper;
        private readonly IPointMapper _pointMapper;
        private readonly IVariableNumberRepresentationMapper _variableNumberRepresentationMapper;

        /// <summary>
        /// Supplies default helper mappers; the other constructor takes them as parameters so they
        /// can be substituted.
        /// </summary>
        public AbLineMapper() : this(new DefinedValueRepresentationMapper(),
                                     new TrackDataMapper(),
                                     new TramLineAttributeMapper(),
                                     new PointMapper(),
                                     new VariableNumberRepresentationMapper())
        {

        }
        public AbLineMapper(IDefinedValueRepresentationMapper definedValueRepresentationMapper,
                            ITrackDataMapper trackDataMapper,
                            ITramLineAttributeMapper tramLineAttributeMapper,
                            IPointMapper pointMapper,
                            IVariableNumberRepresentationMapper variableNumberRepresentationMapper)
        {
            _definedValueRepresentationMapper = definedValueRepresentationMapper;
            _trackDataMapper = trackDataMapper;
            _tramLineAttributeMapper = tramLineAttributeMapper;
            _pointMapper = pointMapper;
            _variableNumberRepresentationMapper = variableNumberRepresentationMapper;
        }

        public List<ABLine> Map(List<ObjectModel.Setup.ABLine> comAbLines)
        {
            // A null input list gives an empty list. Elements are not filtered beforehand, so a
            // null entry reaches the private Map, and only null results are dropped.
            return comAbLines?.Select(Map).Where(x => x != null).ToList() ?? new List<ABLine>();
        }

        private ABLine Map(ObjectModel.Setup.ABLine comAbLine)
        {
            // The base message comes from the shared track-data mapper; a null result ends mapping
            // for this line.
            var protoTypeAbLine = _trackDataMapper.Map<ABLine>(comAbLine);

            if (protoTypeAbLine == null)
            {
                return null;
            }

            // The save method goes through the defined-value mapper, while heading and spacing use
            // the variable-number mapper.
            protoTypeAbLine._SaveMethod = _definedValueRepresentationMapper.Map(comAbLine.SaveMethod);
            // Null-conditional access leaves TaggedEntity null when the line has no tagged entity.
            protoTypeAbLine.TaggedEntity = comAbLine.TaggedEntity?.StringGuid;
            protoTypeAbLine.TramLineAttributes = _tramLineAttributeMapper.Map(comAbLine.TramLineAttributes);
            protoTypeAbLine.APoint = _pointMapper.Map(comAbLine.APoint);
            protoTypeAbLine.BPoint = _pointMapper.Map(comAbLine.BPoint);
            protoTypeAbLine._Heading = _variableNumberRepresentationMapper.Map(comAbLine.Heading);

            // Spacing is assigned only when it exists, so a null source leaves the field
            // untouched.
            if (comAbLine.OriginalTrackSpacing != null)
            {
                protoTypeAbLine._OriginalTrackSpacing = _variableNumberRepresentationMapper.Map(comAbLine.OriginalTrackSpacing);
            }

            return protoTypeAbLine;
        }
    }
}
