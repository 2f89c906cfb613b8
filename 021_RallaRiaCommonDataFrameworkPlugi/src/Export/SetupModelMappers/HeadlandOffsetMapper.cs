/*
 * Converts a list of headland offsets from the object model into card-model HeadlandOffset
 * entries. Null entries and entries marked UseDriven are skipped. Each remaining entry keeps its
 * OffsetId, and its Item is filled according to which of two object-model types the source Item
 * holds. Every numeric value goes through the injected variable-number mapper.
 */
using System.Collections.Generic;
using System.Linq;
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.SetupModel;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.Export.SetupModelMappers
{
    public class HeadlandOffsetMapper : IHeadlandOffsetMapper
    {
        private readonly IVariableNumberRepresentationMapper _variableNumberRepresentationMapper;

        /// <summary>
        /// Chains to the injecting constructor with a default VariableNumberRepresentationMapper.
        /// </summary>
        public HeadlandOffsetMapper()
            : this(new VariableNumberRepresentationMapper())
        {
        }

        public HeadlandOffsetMapper(IVariableNumberRepresentationMapper variableNumberRepresentationMapper)
        {
            _variableNumberRepresentationMapper = variableNumberRepresentationMapper;
        }

        public List<HeadlandOffset> Map(List<HeadlandOffsets> headlandOffsets)
        {
            //Map Headland Offsets
            if (headlandOffsets == null || !headlandOffsets.Any())
            {
                // A null or empty input yields an empty list rather than null, so callers can
                // iterate the result without a null check.
                return new List<HeadlandOffset>();
            }
            // Filtering happens before mapping, so the private overload never receives null. For
            // example, with three inputs where one is null and one has UseDriven set, the output
            // holds one element.
            return headlandOffsets.Where(x => x != null && !x.UseDriven).Select(ho => Map(ho)).ToList();
        }

        private HeadlandOffset Map(HeadlandOffsets comHeadlandOffset)
        {
            var returnHeadlandOffset = new HeadlandOffset { OffsetId = comHeadlandOffset.OffsetId };

            // When Item is a VariableNumberRepresentation, the value mapped is OffsetValue, not
            // Item itself. If Item is neither checked type, including null, the result's Item
            // stays at its default and only OffsetId is carried over.
            if (comHeadlandOffset.Item is ObjectModel.Setup.VariableNumberRepresentation)
            {
                returnHeadlandOffset.Item = _variableNumberRepresentationMapper.Map(comHeadlandOffset.OffsetValue);
            }
            else if (comHeadlandOffset.Item is ObjectModel.Setup.TopBottomOffsets)
            {
                var comTopBottomOffsets = comHeadlandOffset.Item as ObjectModel.Setup.TopBottomOffsets;
                returnHeadlandOffset.Item = new CardModel.SetupModel.TopBottomOffsets
                {
                    _TopOffset = _variableNumberRepresentationMapper.Map(comTopBottomOffsets.TopOffset),
                    _BottomOffset = _variableNumberRepresentationMapper.Map(comTopBottomOffsets.BottomOffset),
                    _Heading = _variableNumberRepresentationMapper.Map(comTopBottomOffsets.Heading)
                };
            }
            return returnHeadlandOffset;
        }
    }
}
