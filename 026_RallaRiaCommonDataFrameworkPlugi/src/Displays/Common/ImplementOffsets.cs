namespace RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.DataModels.RCD.Displays.Common {
    using System.Collections.Generic;
    using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Setup;
    using RallaRia.Representation.RepresentationSystem;

    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "urn:schemas-rallaria-com:RCD:Setup")]
    [System.ComponentModel.TypeConverterAttribute(typeof(ExpandableObjectWithoutDisplayConverter))]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class ImplementOffsets : RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Setup.IImplementOffsets, IEntityProcessor {
        public VariableRepresentationValueType vrImplementLength;

        [System.Xml.Serialization.XmlElementAttribute("ControlPoint")]
        public ReferencePointType _ControlPoint;

        public VariableRepresentationValueType vrImplementFrontOffset;

        [System.Xml.Serialization.XmlElementAttribute("ReceiverPoint")]
        public ImplementOffsetsReceiverPoint _ReceiverPoint;

        [System.Xml.Serialization.XmlElementAttribute("RearConnectionPointOffset")]
        public ReferencePointType _RearConnectionPointOffset;

        public VariableRepresentationValueType vrImplementVerticalCuttingEdgeToGroundOffset;


        private const int LenRepTag = 164;
        private const int FrontOffsetRepTag = 165;
        private const int CuttingEdgeOffsetRepTag = 213;
        private const int CpInlineOffsetRepTag = 169, CpLateralOffsetRepTag = 168;
        private const int RcInlineOffsetRepTag = 209, RcLateralOffsetRepTag = 210;
        private const int RpInlineOffsetRepTag = 172, RpLateralOffsetRepTag = 173;


        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.ComponentModel.TypeConverterAttribute(typeof(ExpandableObjectWithoutDisplayConverter))]
        public RallaRia.Representation.RepresentationSystem.VariableNumber
            Length {
            get {
                return ModelUtil.CreateVariableNum(vrImplementLength);
            }
            set {
                ModelUtil.VerifyNotNull(value, "Length");
                ModelUtil.VerifyRepresentation(value, LenRepTag, "Length");
                ModelUtil.SetType(ref vrImplementLength, value);
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.ComponentModel.TypeConverterAttribute(typeof(ExpandableObjectWithoutDisplayConverter))]
        public RallaRia.Representation.RepresentationSystem.VariableNumber
            FrontOffset {
            get {
                return ModelUtil.CreateVariableNum(vrImplementFrontOffset);
            }
            set {
                ModelUtil.VerifyNotNull(value, "FrontOffset");
                ModelUtil.VerifyRepresentation(value, FrontOffsetRepTag, "FrontOffset");
                ModelUtil.SetType(ref vrImplementFrontOffset, value);
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.ComponentModel.TypeConverterAttribute(typeof(ExpandableObjectWithoutDisplayConverter))]
        public RallaRia.Representation.RepresentationSystem.VariableNumber
            VerticalCuttingEdgeToGroundOffset {
            get {
                return ModelUtil.CreateVariableNum(vrImplementVerticalCuttingEdgeToGroundOffset);
            }
            set {
                if (value != null) ModelUtil.VerifyRepresentation(value, CuttingEdgeOffsetRepTag, "VerticalCuttingEdgeToGroundOffset");
                ModelUtil.SetType(ref vrImplementVerticalCuttingEdgeToGroundOffset, value);
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.ComponentModel.TypeConverterAttribute(typeof(ExpandableObjectWithoutDisplayConverter))]
        public RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Setup.IReferencePoint
            ControlPoint {
            get {
                return _ControlPoint;
            }
            set {
                ModelUtil.VerifyNotNull(value, "ControlPoint");
                ModelUtil.VerifyRepresentation(value.InlineOffset, CpInlineOffsetRepTag, "ControlPoint");
                ModelUtil.VerifyRepresentation(value.LateralOffset, CpLateralOffsetRepTag, "ControlPoint");
                _ControlPoint = ReferencePointType.Create(value);
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.ComponentModel.TypeConverterAttribute(typeof(ExpandableObjectWithoutDisplayConverter))]
        public RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Setup.IReferencePoint
            RearConnectionPointOffset {
            get {
                return _RearConnectionPointOffset;
            }
            set {
                if (value != null)
                {
                    ModelUtil.VerifyRepresentation(value.InlineOffset, RcInlineOffsetRepTag, "RearConnectionPointOffset");
                    ModelUtil.VerifyRepresentation(value.LateralOffset, RcLateralOffsetRepTag, "RearConnectionPointOffset");
                }
                _RearConnectionPointOffset = ReferencePointType.Create(value);
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.ComponentModel.TypeConverterAttribute(typeof(ExpandableObjectWithoutDisplayConverter))]
        public RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Setup.IReceiverPoint
            ReceiverPoint {
            get {
                return _ReceiverPoint;
            }
            set {
                if (value != null)
                {
                    ModelUtil.VerifyRepresentation(value.InlineOffset, RpInlineOffsetRepTag, "ReceiverPoint");
                    ModelUtil.VerifyRepresentation(value.LateralOffset, RpLateralOffsetRepTag, "ReceiverPoint");
                }
                _ReceiverPoint = ImplementOffsetsReceiverPoint.Create(value);
            }
        }


        internal static ImplementOffsets Create(RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Setup.IImplementOffsets offsets) {
            return (ImplementOffsets)((ImplementOffsets)(offsets)).MemberwiseClone();
        }

        public void SetReferences() {
            if (_ControlPoint != null) {
                _ControlPoint.SetReferences();
            }
            if (_RearConnectionPointOffset != null) {
                _RearConnectionPointOffset.SetReferences();
            }
            if (_ReceiverPoint != null) {
                _ReceiverPoint.SetReferences();
            }
            ModelUtil.ClearNamespace(vrImplementFrontOffset);
            ModelUtil.ClearNamespace(vrImplementLength);
            ModelUtil.ClearNamespace(vrImplementVerticalCuttingEdgeToGroundOffset);
        }

        public bool ValidateReferences(ICollection<string> errors) {
            if (vrImplementLength == null)
            {
                errors.Add(ModelUtil.FormValidationError("IImplementOffsets", string.Format(Strings.ParamIsNullErrorFmt, "Length")));
            }
            if (vrImplementFrontOffset == null)
            {
                errors.Add(ModelUtil.FormValidationError("IImplementOffsets", string.Format(Strings.ParamIsNullErrorFmt, "FrontOffset")));
            }
            if (_ControlPoint == null)
            {
                errors.Add(ModelUtil.FormValidationError("IImplementOffsets", string.Format(Strings.ParamIsNullErrorFmt, "ControlPoint")));
            }

            if (!ModelUtil.RepresentationMatches(Length, LenRepTag))
            {
                errors.Add(ModelUtil.FormValidationError(
                                "IImplementOffsets.Length"
                                , string.Format(Strings.InvalidRepDomainIdErrorFmt,
                                             ModelUtil.GetRepDomainId(Length),
                                             ModelUtil.GetRepDomainId(LenRepTag))));
            }

            if (!ModelUtil.RepresentationMatches(FrontOffset, FrontOffsetRepTag))
            {
                errors.Add(ModelUtil.FormValidationError(
                                "IImplementOffsets.FrontOffset"
                                , string.Format(Strings.InvalidRepDomainIdErrorFmt,
                                                ModelUtil.GetRepDomainId(FrontOffset),
                                                ModelUtil.GetRepDomainId(FrontOffsetRepTag))));
            }

            if (vrImplementVerticalCuttingEdgeToGroundOffset != null && !ModelUtil.RepresentationMatches(VerticalCuttingEdgeToGroundOffset, CuttingEdgeOffsetRepTag))
            {
                errors.Add(ModelUtil.FormValidationError(
                                "IImplementOffsets.VerticalCuttingEdgeToGroundOffset"
                                , string.Format(Strings.InvalidRepDomainIdErrorFmt,
                                             ModelUtil.GetRepDomainId(VerticalCuttingEdgeToGroundOffset),
                                             ModelUtil.GetRepDomainId(CuttingEdgeOffsetRepTag))));
            }
            if (_ControlPoint != null &&
                !ModelUtil.RepresentationMatches(ControlPoint.InlineOffset, CpInlineOffsetRepTag))
            {
                errors.Add(ModelUtil.FormValidationError(
                                "IImplementOffsets.ControlPoint.InlineOffset"
                                , string.Format(Strings.InvalidRepDomainIdErrorFmt,
                                                ModelUtil.GetRepDomainId(ControlPoint.InlineOffset),
                                                ModelUtil.GetRepDomainId(CpInlineOffsetRepTag))));
            }

            if (_ControlPoint != null &&
                !ModelUtil.RepresentationMatches(ControlPoint.LateralOffset, CpLateralOffsetRepTag))
            {
                errors.Add(ModelUtil.FormValidationError(
                                "IImplementOffsets.ControlPoint.LateralOffset"
                                , string.Format(Strings.InvalidRepDomainIdErrorFmt,
                                                ModelUtil.GetRepDomainId(ControlPoint.LateralOffset),
                                                ModelUtil.GetRepDomainId(CpLateralOffsetRepTag))));
            }

            if (_RearConnectionPointOffset != null &&
                !ModelUtil.RepresentationMatches(RearConnectionPointOffset.InlineOffset, RcInlineOffsetRepTag))
            {
                errors.Add(ModelUtil.FormValidationError(
                                "IImplementOffsets.RearConnectionPointOffset.InlineOffset"
                                , string.Format(Strings.InvalidRepDomainIdErrorFmt,
                                                ModelUtil.GetRepDomainId(
                                                        RearConnectionPointOffset.InlineOffset),
                                                ModelUtil.GetRepDomainId(RcInlineOffsetRepTag))));
            }

            if (_RearConnectionPointOffset != null &&
                !ModelUtil.RepresentationMatches(RearConnectionPointOffset.LateralOffset, RcLateralOffsetRepTag))
            {
                errors.Add(ModelUtil.FormValidationError(
                                "IImplementOffsets.RearConnectionPointOffset.LateralOffset"
                                , string.Format(Strings.InvalidRepDomainIdErrorFmt,
                                                ModelUtil.GetRepDomainId(
                                                      RearConnectionPointOffset.LateralOffset),
                                                ModelUtil.GetRepDomainId(RcLateralOffsetRepTag))));
            }

            if (_ReceiverPoint != null &&
                !ModelUtil.RepresentationMatches(ReceiverPoint.InlineOffset, RpInlineOffsetRepTag))
            {
                errors.Add(ModelUtil.FormValidationError(
                                "IImplementOffsets.ReceiverPoint.InlineOffset"
                                , string.Format(Strings.InvalidRepDomainIdErrorFmt,
                                                ModelUtil.GetRepDomainId(
                                                        ReceiverPoint.InlineOffset),
                                                ModelUtil.GetRepDomainId(RpInlineOffsetRepTag))));
            }

            if (_ReceiverPoint != null &&
                !ModelUtil.RepresentationMatches(ReceiverPoint.LateralOffset, RpLateralOffsetRepTag))
            {
                errors.Add(ModelUtil.FormValidationError(
                                "IImplementOffsets.ReceiverPoint.LateralOffset"
                                , string.Format(Strings.InvalidRepDomainIdErrorFmt,
                                                ModelUtil.GetRepDomainId(
                                                      ReceiverPoint.LateralOffset),
                                                ModelUtil.GetRepDomainId(RpLateralOffsetRepTag))));
            }
            if(_ControlPoint != null) _ControlPoint.ValidateReferences(errors);
            if(_RearConnectionPointOffset != null) _RearConnectionPointOffset.ValidateReferences(errors);
            if(_ReceiverPoint != null) _ReceiverPoint.ValidateReferences(errors);
            return errors.Count == 0;
        }

    }

}
