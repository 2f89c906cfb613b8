/*
 * Maps an implement's receiver point offsets into the card model. Inline, vertical and lateral
 * distances go through the variable-number mapper, and the lateral offset type goes through the
 * defined-value mapper. That type is first derived from both the lateral offset and its declared
 * type by the lateral-offset-type mapper. When the declared type is left, the lateral distance is
 * forced negative before mapping.
 */
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.SetupModel;
using RallaRia.Representation.RepresentationSystem;
using System;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.Export.SetupModelMappers
{
    public class ImplementOffsetReceiverPointMapper : IImplementOffsetReceiverPointMapper
    {
        private readonly IVariableNumberRepresentationMapper _variableNumberRepresentationMapper;
        private readonly IDefinedValueRepresentationMapper _definedValueRepresentationMapper;
        private readonly ILateralOffsetTypeMapper _lateralOffsetTypeMapper;

        /// <summary>
        /// Chains to the injecting constructor with default instances of all three collaborators.
        /// </summary>
        public ImplementOffsetReceiverPointMapper()
            : this(new VariableNumberRepresentationMapper(), new DefinedValueRepresentationMapper(), new LateralOffsetTypeMapper())
        {
        }

        public ImplementOffsetReceiverPointMapper(IVariableNumberRepresentationMapper variableNumberRepresentationMapper,
            IDefinedValueRepresentationMapper definedValueRepresentationMapper, ILateralOffsetTypeMapper lateralOffsetTypeMapper)
        {
            _variableNumberRepresentationMapper = variableNumberRepresentationMapper;
            _definedValueRepresentationMapper = definedValueRepresentationMapper;
            _lateralOffsetTypeMapper = lateralOffsetTypeMapper;
        }

        public CardModel.SetupModel.ImplementOffsetReceiverPoint Map(ObjectModel.Setup.ImplementOffsetReceiverPoint receiverPoint)
        {
            if (receiverPoint == null)
            {
                return null;
            }

            // This is computed before the result is built, so _LateralOffsetType holds this
            // mapper's output rather than the raw LateralOffsetType. The left-side check further
            // down still reads the raw value.
            var lateralOffsetType = _lateralOffsetTypeMapper.Map(receiverPoint.LateralOffset, receiverPoint.LateralOffsetType);

            var implementOffsetReceiverPoint = new CardModel.SetupModel.ImplementOffsetReceiverPoint
            {
                _InlineOffset = _variableNumberRepresentationMapper.Map(receiverPoint.InlineOffset),
                _LateralOffsetType = _definedValueRepresentationMapper.Map(lateralOffsetType),
                _VerticalReceiverToCuttingEdgeOffset = _variableNumberRepresentationMapper.Map(receiverPoint.VerticalReceiverToCuttingEdgeOffset),
                ElementDelimeter = ""
            };

            // Without a lateral offset, the result is returned with _LateralOffset unset; the
            // other fields are already populated at this point.
            if (receiverPoint.LateralOffset == null)
            {
                return implementOffsetReceiverPoint;
            }

            var updatedLateralOffset = receiverPoint.LateralOffset;

            // Math.Abs followed by negation gives a negative value whatever the input sign: 0.75
            // and -0.75 both become -0.75. Any other type leaves the value as it is.
            if (receiverPoint.LateralOffsetType != null && receiverPoint.LateralOffsetType.EnumerationMember == DefinedTypeEnumerationInstanceList.dtiLateralLeft)
            {
                //Convert the value to Gen 4 Meaning
                updatedLateralOffset.SourceValue = Math.Abs(receiverPoint.LateralOffset.SourceValue) * -1;
            }

            implementOffsetReceiverPoint._LateralOffset = _variableNumberRepresentationMapper.Map(updatedLateralOffset);

            return implementOffsetReceiverPoint;
        }
    }
}
