/*
 * Converts an imported implement-offsets record into the framework's ImplementOffsets, converting
 * each distance with NumberConverter in the setup model's unit-of-measure system. Map copies the
 * plain lengths directly and passes the control point, rear connection point and receiver point to
 * two helpers. Both helpers split a signed lateral offset into a magnitude and a left, right or
 * center type. They call GetLateralOffsetType before making the value non-negative. A null record,
 * or a null point inside it, maps to null.
 */
using System;
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Setup;
using RallaRia.CommonDataFramework.Plugins.RCDMapper.Converters;
using RallaRia.Representation.RepresentationSystem;

namespace RallaRia.CommonDataFramework.Plugins.RCDMapper.ImportMappers.Setup
{
    public class ImplementOffsetsMapper : IImplementOffsetsMapper
    {
        public ImplementOffsets Map(IImplementOffsets implementOffsets, ISetupModel setupModel)
        {
            if (implementOffsets == null)
            {
                return null;
            }
            return new ImplementOffsets
                {
                    FrontOffset = NumberConverter.Convert(implementOffsets.FrontOffset, setupModel.UnitOfMeasureSystem),
                    ImplementLength = NumberConverter.Convert(implementOffsets.Length, setupModel.UnitOfMeasureSystem),
                    VerticalCuttingEdgeToInGroundOffset =
                        NumberConverter.Convert(implementOffsets.VerticalCuttingEdgeToGroundOffset, setupModel.UnitOfMeasureSystem),
                    ControlPoint = MapReferencePoint(implementOffsets.ControlPoint, setupModel),
                    RearConnectionPointOffset = MapReferencePoint(implementOffsets.RearConnectionPointOffset, setupModel),
                    ReceiverPoint = MapReceiverPoint(implementOffsets.ReceiverPoint, setupModel),
                };
        }

        /// <summary>
        /// Works like MapReferencePoint, and also carries over the vertical
        /// receiver-to-cutting-edge offset.
        /// </summary>
        private ImplementOffsetReceiverPoint MapReceiverPoint(IReceiverPoint receiverPoint, ISetupModel setupModel)
        {
            if (receiverPoint == null)
            {
                return null;
            }
            VariableNumber lateralOffset = NumberConverter.Convert(receiverPoint.LateralOffset, setupModel.UnitOfMeasureSystem);
            // The type must be read before the next line removes the sign. In the other order
            // every nonzero offset would come out as right.
            EnumerationMember lateralOffsetType = GetLateralOffsetType(lateralOffset);
            // Example: a converted offset of -0.75 gives the type left, and the stored value
            // becomes 0.75. From here on the direction lives only in LateralOffsetType.
            lateralOffset.SourceValue = Math.Abs(lateralOffset.SourceValue);
            return new ImplementOffsetReceiverPoint
            {
                InlineOffset = NumberConverter.Convert(receiverPoint.InlineOffset, setupModel.UnitOfMeasureSystem),
                LateralOffset = lateralOffset,
                LateralOffsetType = new DefinedTypeValue(RepresentationInstanceList.dtLateralOffsetType, lateralOffsetType),
                VerticalReceiverToCuttingEdgeOffset =
                    NumberConverter.Convert(receiverPoint.VerticalToCuttingEdgeOffset, setupModel.UnitOfMeasureSystem),
            };
        }

        private ReferencePoint MapReferencePoint(IReferencePoint referencePoint, ISetupModel setupModel)
        {
            if (referencePoint == null)
            {
                return null;
            }
            VariableNumber lateralOffset = NumberConverter.Convert(referencePoint.LateralOffset, setupModel.UnitOfMeasureSystem);
            EnumerationMember lateralOffsetType = GetLateralOffsetType(lateralOffset);
            // Keeps the same order as MapReceiverPoint: read the sign first, then take the
            // magnitude.
            lateralOffset.SourceValue = Math.Abs(lateralOffset.SourceValue);
            return new ReferencePoint
                {
                    InlineOffset = NumberConverter.Convert(referencePoint.InlineOffset, setupModel.UnitOfMeasureSystem),
                    LateralOffset = lateralOffset,
                    LateralOffsetType = new DefinedTypeValue(RepresentationInstanceList.dtLateralOffsetType, lateralOffsetType),
                };
        }

        /// <summary>
        /// Starts from right and checks the source value's sign. A negative value becomes left and
        /// exactly zero becomes center. For example, 1.2 gives right, -1.2 gives left and 0 gives
        /// center.
        /// </summary>
        private static EnumerationMember GetLateralOffsetType(VariableNumber lateralOffset)
        {
            EnumerationMember lateralOffsetType = DefinedTypeEnumerationInstanceList.dtiLateralRight;
            if (lateralOffset.SourceValue < 0)
            {
                lateralOffsetType = DefinedTypeEnumerationInstanceList.dtiLateralLeft;
            }
            if (lateralOffset.SourceValue == 0)
            {
                lateralOffsetType = DefinedTypeEnumerationInstanceList.dtiLateralCenter;
            }
            return lateralOffsetType;
        }
    }
}
