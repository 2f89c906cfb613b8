/*
 * Converts ADAPT equipment offsets into the target representation's reference-point and
 * receiver-offset objects, mapping each numeric value through the variable number mapper. Map
 * turns the X offset into the inline offset unchanged and splits the signed Y offset into a
 * magnitude and a left, right or center type. MapToOffsetReceiverPoint maps three given values
 * field by field, with no sign handling.
 */
using System;
using AgGateway.ADAPT.ApplicationDataModel.Representations;
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using RallaRia.Representation.RepresentationSystem;
using Equipment = AgGateway.ADAPT.ApplicationDataModel.Equipment;

namespace RallaRia.CommonDataFramework.AdaptMapper.Import.Mappers
{
    public class ReferencePointMapper : IReferencePointMapper
    {
        private readonly IVariableNumberMapper _variableNumberMapper;

        public ReferencePointMapper() :
            this(new VariableNumberMapper())
        {
        }

        public ReferencePointMapper(IVariableNumberMapper variableNumberMapper)
        {
            _variableNumberMapper = variableNumberMapper;
        }

        /// <summary>
        /// Each of the three values is mapped on its own. Which argument goes into which field
        /// depends only on parameter order, so callers must pass the vertical, inline and lateral
        /// offsets in that order.
        /// </summary>
        public ImplementOffsetReceiverPoint MapToOffsetReceiverPoint(NumericRepresentationValue gpsReceiverZOffset,
            NumericRepresentationValue inlineOffset, NumericRepresentationValue lateralOffset)
        {
            return new ImplementOffsetReceiverPoint
            {
                VerticalReceiverToCuttingEdgeOffset = _variableNumberMapper.Map(gpsReceiverZOffset),
                InlineOffset = _variableNumberMapper.Map(inlineOffset),
                LateralOffset = _variableNumberMapper.Map(lateralOffset)
            };
        }

        public ReferencePoint Map(Equipment.ReferencePoint referencePoint)
        {
            // A null reference point gives a null result.
            if (referencePoint == null)
            {
                return null;
            }


            // The side is read from the signed value, and the magnitude goes into a copy so the
            // source keeps its sign. The result keeps the magnitude in LateralOffset and the side
            // in LateralOffsetType; for example, a YOffset of -1.5 becomes 1.5 with type left.
            DefinedTypeValue lateralOffsetType = GetLateralOffsetType(referencePoint.YOffset);
            // When YOffset or its inner value is null, the original is passed on unchanged instead
            // of being copied.
            NumericRepresentationValue lateralOffset = referencePoint.YOffset;
            if (lateralOffset != null && lateralOffset.Value != null)
                lateralOffset = new NumericRepresentationValue(lateralOffset.Representation,
                    lateralOffset.UserProvidedUnitOfMeasure,
                    new NumericValue(lateralOffset.Value.UnitOfMeasure, Math.Abs(lateralOffset.Value.Value)));

            // Only the inline offset, lateral offset and lateral side are set on the result.
            var jdReferencePoint = new ReferencePoint
            {
                InlineOffset = _variableNumberMapper.Map(referencePoint.XOffset),
                LateralOffset = _variableNumberMapper.Map(lateralOffset),
                LateralOffsetType = lateralOffsetType
            };
            return jdReferencePoint;
        }

        private static DefinedTypeValue GetLateralOffsetType(NumericRepresentationValue lateralOffset)
        {
            // A null offset gives a null type, so the result then carries no lateral side.
            if (lateralOffset == null)
            {
                return null;
            }
 

            // The sign of the inner numeric value picks the side. For example, 2.0 maps to right
            // and -2.0 maps to left.
            if (lateralOffset.Value.Value > 0)
                return new DefinedTypeValue(RepresentationInstanceList.dtLateralOffsetType,
                    DefinedTypeEnumerationInstanceList.dtiLateralRight);
            if (lateralOffset.Value.Value < 0)
                return new DefinedTypeValue(RepresentationInstanceList.dtLateralOffsetType,
                    DefinedTypeEnumerationInstanceList.dtiLateralLeft);
            // Only an exact zero reaches this point, and it is reported as center.
            return new DefinedTypeValue(RepresentationInstanceList.dtLateralOffsetType,
                DefinedTypeEnumerationInstanceList.dtiLateralCenter);
        }
    }
}
