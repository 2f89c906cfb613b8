/*
 * Converts template implement offsets into sdk offsets, and each numeric value goes through two
 * steps. First the variable-number mapper turns the template field into a number representation,
 * then NumberConverter.Convert expresses it in the setup model's UnitOfMeasureSystem. The
 * top-level Map converts the front offset, implement length and vertical cutting-edge offset
 * itself. It hands the control point and rear connection point to MapReferencePoint and the
 * receiver point to MapReceiverPoint. Lateral offset types go through the defined-value mapper and
 * get no unit conversion. A null input at each of these levels yields null for that object only.
 */
using RallaRia.CommonDataFramework.ObjectModel.Setup;

using template = RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.SetupModel;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.Import.SetupModelMappers
{
    using RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.Import.Converters;

    using sdk = RallaRia.CommonDataFramework.ObjectModel.Setup;

    public class ImplementOffsetsMapper : IImplementOffsetsMapper
    {
        private readonly IVariableNumberRepresentationMapper _variableNumberRepresentationMapper;
        private readonly IDefinedValueRepresentationMapper _definedValueRepresentationMapper;

        /// <summary>
        /// The default constructor builds the concrete mappers, and the other constructor lets
        /// callers inject their own.
        /// </summary>
        public ImplementOffsetsMapper()
            : this(new VariableNumberRepresentationMapper(), new DefinedValueRepresentationMapper())
        {
        }

        public ImplementOffsetsMapper(
            IVariableNumberRepresentationMapper variableNumberRepresentationMapper,
            IDefinedValueRepresentationMapper definedValueRepresentationMapper)
        {
            _variableNumberRepresentationMapper = variableNumberRepresentationMapper;
            _definedValueRepresentationMapper = definedValueRepresentationMapper;
        }

        /// <summary>
        /// Once the input is non-null, setupModel is dereferenced for every conversion, so it must
        /// not be null. Every value in one call is converted with the same unit system.
        /// </summary>
        public sdk.ImplementOffsets Map(template.ImplementOffsets gen4ImplementOffsets, ISetupModel setupModel)
        {
            if (gen4ImplementOffsets == null)
            {
                return null;
            }

            var frontOffset = _variableNumberRepresentationMapper.Map(gen4ImplementOffsets._FrontOffset);
            var implementLength = _variableNumberRepresentationMapper.Map(gen4ImplementOffsets._ImplementLength);
            // The source field _VerticalCuttingEdgeToGroundOffset feeds the sdk property
            // VerticalCuttingEdgeToInGroundOffset below. The names differ, so keep this pairing
            // when renaming.
            var verticalCuttingEdgeToGroundOffset = _variableNumberRepresentationMapper.Map(gen4ImplementOffsets._VerticalCuttingEdgeToGroundOffset);

            var comImplementOffsets = new sdk.ImplementOffsets
            {
                FrontOffset = NumberConverter.Convert(frontOffset, setupModel.UnitOfMeasureSystem),
                ControlPoint = MapReferencePoint(gen4ImplementOffsets.ControlPoint, setupModel),
                ImplementLength = NumberConverter.Convert(implementLength, setupModel.UnitOfMeasureSystem),
                RearConnectionPointOffset = MapReferencePoint(gen4ImplementOffsets.RearConnectionPointOffset, setupModel),
                ReceiverPoint = MapReceiverPoint(gen4ImplementOffsets.ReceiverPoint, setupModel),
                VerticalCuttingEdgeToInGroundOffset = NumberConverter.Convert(verticalCuttingEdgeToGroundOffset, setupModel.UnitOfMeasureSystem)
            };

            return comImplementOffsets;
        }

        /// <summary>
        /// Used for both the control point and the rear connection point because they share the
        /// template shape. It converts the inline and lateral offsets to the setup model's units
        /// and maps the lateral offset type.
        /// </summary>
        private sdk.ReferencePoint MapReferencePoint(template.ReferencePoint gen4ReferencePoint, ISetupModel setupModel)
        {
            // A missing point leaves only the matching sdk property null, and the rest of the
            // offsets still map.
            if (gen4ReferencePoint == null)
            {
                return null;
            }

            var lateralOffset = _variableNumberRepresentationMapper.Map(gen4ReferencePoint._LateralOffset);
            var inlineOffset = _variableNumberRepresentationMapper.Map(gen4ReferencePoint._InlineOffset);

            var comReferencePoint = new sdk.ReferencePoint
            {
                InlineOffset = NumberConverter.Convert(inlineOffset, setupModel.UnitOfMeasureSystem),
                LateralOffset = NumberConverter.Convert(lateralOffset, setupModel.UnitOfMeasureSystem),
                LateralOffsetType = _definedValueRepresentationMapper.Map(gen4ReferencePoint._LateralOffsetType)
            };

            return comReferencePoint;
        }

        /// <summary>
        /// Works like MapReferencePoint but adds one more converted value, the vertical
        /// receiver-to-cutting-edge offset, and builds an ImplementOffsetReceiverPoint instead of a
        /// ReferencePoint.
        /// </summary>
        private sdk.ImplementOffsetReceiverPoint MapReceiverPoint(template.ImplementOffsetReceiverPoint gen4ImplementOffsetReceiverPoint, ISetupModel setupModel)
        {
            if (gen4ImplementOffsetReceiverPoint == null)
            {
                return null;
            }

            var lateralOffset = _variableNumberRepresentationMapper.Map(gen4ImplementOffsetReceiverPoint._LateralOffset);
            var inlineOffset = _variableNumberRepresentationMapper.Map(gen4ImplementOffsetReceiverPoint._InlineOffset);
            var verticalReceiverToCuttingEdgeOffset = _variableNumberRepresentationMapper.Map(gen4ImplementOffsetReceiverPoint._VerticalReceiverToCuttingEdgeOffset);

            var comImplementOffsetReceiverPoint = new sdk.ImplementOffsetReceiverPoint
            {
                InlineOffset = NumberConverter.Convert(inlineOffset, setupModel.UnitOfMeasureSystem),
                LateralOffset = NumberConverter.Convert(lateralOffset, setupModel.UnitOfMeasureSystem),
                LateralOffsetType = _definedValueRepresentationMapper.Map(gen4ImplementOffsetReceiverPoint._LateralOffsetType),
                VerticalReceiverToCuttingEdgeOffset = NumberConverter.Convert(verticalReceiverToCuttingEdgeOffset, setupModel.UnitOfMeasureSystem)
            };

            return comImplementOffsetReceiverPoint;
        }
    }
}
