using RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Models.Protobuf.session;
using RallaRia.Representation.RepresentationSystem;
using RallaRia.Representation.UnitSystem;
using OML = RallaRia.CommonDataFramework.ObjectModel.Log;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.Import.Log
{
    /// <summary>
    /// Maps a card offset to inline, lateral and vertical distances. An offset carries no unit of its
    /// own (the member holding it names it): millimetres unless another unit is given.
    /// </summary>
    public class OffsetMapper : IOffsetMapper
    {
        private readonly UnitOfMeasure _unitOfMeasure;

        public OffsetMapper() : this(KnownUnitOfMeasures.MillimeterUom) { }

        public OffsetMapper(UnitOfMeasure unitOfMeasure)
        {
            _unitOfMeasure = unitOfMeasure;
        }

        public OML::Offset Map(ProtoOffset offset)
        {
            if (offset == null)
            {
                return null;
            }
            return new OML::Offset
            {
                InlineOffset = Convert(RepresentationInstanceList.vrInlineOffset, offset.inline_offset),
                LateralOffset = Convert(RepresentationInstanceList.vrLateralOffset, offset.lateral_offset),
                Height = Convert(RepresentationInstanceList.vrVerticalOffset, offset.height)
            };
        }

        private VariableNumber Convert(VariableRepresentation representation, double? value)
        {
            return value == null ? null : new VariableNumber(representation, _unitOfMeasure, value.Value);
        }
    }
}
