/*
 * Builds a factory implement-offsets object from a source ImplementOffsets. Each required value
 * (control point, length, front offset, vertical cutting-edge offset) falls back, field by field,
 * to a zero-valued default when the source or that field is null. Rear connection and receiver
 * points are optional and are set only when the source has them and both their inline and lateral
 * offsets exist. The point helpers rewrite left-side lateral offsets as negative numbers directly
 * on the source objects, so calling Map changes its input. A null input yields offsets built
 * entirely from the defaults.
 */
using System;
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Setup;
using RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.Factories;
using RallaRia.Representation.RepresentationSystem;
using RallaRia.Representation.UnitSystem;
using ReferencePoint = RallaRia.CommonDataFramework.ObjectModel.Setup.ReferencePoint;

namespace RallaRia.CommonDataFramework.Plugins.RCDMapper.ExportMappers.Setup
{
    public class ImplementOffsetsMapper : IImplementOffsetsMapper
    {

        private readonly IRcdModelFactory _factory;

        public ImplementOffsetsMapper(IRcdModelFactory factory)
        {
            _factory = factory;
        }

        #region IImplementOffsetsMapper Members

        public IImplementOffsets Map(ImplementOffsets cdfImplementOffsets)
        {
            var cdfOffsets = cdfImplementOffsets;
            // A fresh default set is built on each call, so no VariableNumber instance is shared
            // between results.
            var defaultOffsets = CreateDefaultImplementOffsets();

            // Fallback is per field: a source with a null ControlPoint but a real ImplementLength
            // uses the default point and the source length.
            var refPoint = cdfOffsets?.ControlPoint ?? defaultOffsets.ControlPoint;
            // CreateReferencePoint returns null when either the inline or the lateral offset is
            // missing.
            var refImplementRefPoint = CreateReferencePoint(refPoint);
            var implementLength = cdfOffsets?.ImplementLength ?? defaultOffsets.ImplementLength;
            var frontOffset = cdfOffsets?.FrontOffset ?? defaultOffsets.FrontOffset;
            var implementOffset = _factory.CreateImplementOffsets(refImplementRefPoint, implementLength, frontOffset);

            //optional
            if (cdfOffsets?.RearConnectionPointOffset != null)
            {
                // The rear point is assigned only when it converts; otherwise the property keeps
                // whatever the factory gave it.
                var rearImplementRefPoint = CreateReferencePoint(cdfOffsets.RearConnectionPointOffset);
                if (rearImplementRefPoint != null) implementOffset.RearConnectionPointOffset = rearImplementRefPoint;
            }

            if (cdfOffsets?.ReceiverPoint != null)
            {
                var receiverPoint = CreateReceiverPoint(cdfOffsets.ReceiverPoint);
                if (receiverPoint != null) implementOffset.ReceiverPoint = receiverPoint;
            }

            // The source's ...ToInGround... value feeds ...ToGround... on the target. The default
            // here is zero inches, not feet.
            implementOffset.VerticalCuttingEdgeToGroundOffset = cdfOffsets?.VerticalCuttingEdgeToInGroundOffset ?? defaultOffsets.VerticalCuttingEdgeToInGroundOffset;
            return implementOffset;
        }

        #endregion

        /// <summary>
        /// Returns null unless both inline and lateral offsets exist. The vertical
        /// receiver-to-cutting-edge offset is optional and decides which factory overload is
        /// called.
        /// </summary>
        private IReceiverPoint CreateReceiverPoint(ImplementOffsetReceiverPoint cdfReceiverPoint)
        {
            var cdfInline = cdfReceiverPoint.InlineOffset;
            var cdfLateral = cdfReceiverPoint.LateralOffset;

            if (cdfInline == null || cdfLateral == null) return null;

            // Left-side lateral offsets are stored as negative, so a source of 2.5 or -2.5 becomes
            // -2.5. This changes the source VariableNumber in place, with or without a vertical
            // offset.
            if (cdfReceiverPoint.LateralOffsetType != null && cdfReceiverPoint.LateralOffsetType.EnumerationMember == DefinedTypeEnumerationInstanceList.dtiLateralLeft)
                cdfLateral.SourceValue = Math.Abs(cdfReceiverPoint.LateralOffset.SourceValue) * -1.0;
            // With no vertical offset, the two-argument factory overload is used.
            if (cdfReceiverPoint.VerticalReceiverToCuttingEdgeOffset == null) return _factory.CreateReceiverPoint(cdfInline, cdfLateral);

            var cdfVerticalReceiver = cdfReceiverPoint.VerticalReceiverToCuttingEdgeOffset;
            return _factory.CreateReceiverPoint(cdfInline, cdfLateral, cdfVerticalReceiver);
        }

        /// <summary>
        /// Unlike the receiver helper, the sign rule runs before the null check and guards itself
        /// on a non-null lateral. With a non-left or null offset type, the lateral value passes
        /// through unchanged, e.g. 2.5 stays 2.5.
        /// </summary>
        private IReferencePoint CreateReferencePoint(ReferencePoint cdfReferencePoint)
        {
            var cdfInline = cdfReferencePoint.InlineOffset;
            var cdfLateral = cdfReferencePoint.LateralOffset;

            if (cdfReferencePoint.LateralOffsetType != null && cdfReferencePoint.LateralOffsetType.EnumerationMember == DefinedTypeEnumerationInstanceList.dtiLateralLeft &&
                cdfLateral != null)
                cdfLateral.SourceValue = Math.Abs(cdfReferencePoint.LateralOffset.SourceValue) * -1.0;

            if (cdfInline == null || cdfLateral == null) return null;
            return _factory.CreateRefPoint(cdfInline, cdfLateral);
        }

        #region Default Values
        /// <summary>
        /// All defaults are 0.0 and resolve their units by name from UnitSystemManager: "ft" for
        /// the control point, length and front offset, "in" for the vertical offset.
        /// </summary>
        private ImplementOffsets CreateDefaultImplementOffsets()
        {
            var offsets = new ImplementOffsets
            {
                ControlPoint =
                    new ReferencePoint
                    {
                        InlineOffset = new VariableNumber(RepresentationInstanceList.vrInlineControlPointToConnectionOffset, UnitSystemManager.Instance.UnitOfMeasures["ft"], 0.0),
                        LateralOffset = new VariableNumber(RepresentationInstanceList.vrLateralControlPointToConnectionOffset, UnitSystemManager.Instance.UnitOfMeasures["ft"], 0.0)
                    },
                ImplementLength = new VariableNumber(RepresentationInstanceList.vrImplementLength, UnitSystemManager.Instance.UnitOfMeasures["ft"], 0.0),
                FrontOffset = new VariableNumber(RepresentationInstanceList.vrImplementFrontOffset, UnitSystemManager.Instance.UnitOfMeasures["ft"], 0.0),
                VerticalCuttingEdgeToInGroundOffset = new VariableNumber(RepresentationInstanceList.vrImplementVerticalCuttingEdgeToGroundOffset, UnitSystemManager.Instance.UnitOfMeasures["in"], 0.0)
            };

            return offsets;
        }
        #endregion
    }
}
