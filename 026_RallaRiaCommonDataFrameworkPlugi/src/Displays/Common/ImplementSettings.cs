namespace RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.DataModels.RCD.Displays.Common {
    using System.Collections.Generic;
    using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Setup;
    using RallaRia.Representation.RepresentationSystem;

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:schemas-rallaria-com:RCD:Setup")]
    [System.ComponentModel.TypeConverterAttribute(typeof(ExpandableObjectWithoutDisplayConverter))]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class ImplementSettings : RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Setup.IImplementSettings, IEntityProcessor {
        [System.Xml.Serialization.XmlElementAttribute("ImplementWidth")]
        public DistanceChoice _ImplementWidth;
        
        [System.Xml.Serialization.XmlElementAttribute("TrackSpacing")]
        public DistanceChoice _TrackSpacing;
        
        [System.Xml.Serialization.XmlElementAttribute("Offsets")]
        public ImplementOffsets _Offsets;

        public VariableRepresentationValueType vrPhysicalImplementWidth;

        public DefinedTypeRepresentationValue dtHitchType;

        public VariableRepresentationValueType vrImplementInGroundTurnRadius;

        private const int PhysicalWidthRepTag = 163;
        private const int HitchTypeRepTag = 1009;
        private const int ImplementInGroundTurnRadiusRepTag = 307;

        [System.ComponentModel.TypeConverterAttribute(typeof(ExpandableObjectWithoutDisplayConverter))]
        [System.Xml.Serialization.XmlIgnore]
        public RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Setup.IDistanceChoice
            Width {
            get {
                    return  _ImplementWidth;
            }
            set {
                ValidateAndSetWidth(value);
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.ComponentModel.TypeConverterAttribute(typeof(ExpandableObjectWithoutDisplayConverter))]
        [System.ComponentModel.DisplayNameAttribute("Physical Implement Width")]
        public RallaRia.Representation.RepresentationSystem.VariableNumber
            PhysicalWidth {
            get {
                return ModelUtil.CreateVariableNum(vrPhysicalImplementWidth);
            }
            set {
                ValidatePhysicalWidth(value);
                ModelUtil.SetType(ref vrPhysicalImplementWidth, value);
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.ComponentModel.TypeConverterAttribute(typeof(ExpandableObjectWithoutDisplayConverter))]
        [System.ComponentModel.DisplayNameAttribute("Hitch Type")]
        public RallaRia.Representation.RepresentationSystem.DefinedTypeValue
            HitchType {
            get {
                return ModelUtil.CreateDefinedTypeVal(dtHitchType);
            }
            set {
                if (value != null) ModelUtil.VerifyRepresentation(value, HitchTypeRepTag, "dtHitchType");
                ModelUtil.SetType(ref dtHitchType, value);
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.ComponentModel.TypeConverterAttribute(typeof(ExpandableObjectWithoutDisplayConverter))]
        [System.ComponentModel.DisplayNameAttribute("In-Ground Turn Radius")]
        public RallaRia.Representation.RepresentationSystem.VariableNumber
            ImplementInGroundTurnRadius {
            get {
                return ModelUtil.CreateVariableNum(vrImplementInGroundTurnRadius);
            }
            set {
                ModelUtil.SetType(ref vrImplementInGroundTurnRadius, value);
            }
        }

        [System.ComponentModel.TypeConverterAttribute(typeof(ExpandableObjectWithoutDisplayConverter))]
        [System.ComponentModel.DisplayNameAttribute("Track Spacing")]
        [System.Xml.Serialization.XmlIgnore]
        public RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Setup.IDistanceChoice
            TrackSpacing {
            get {
                    return  _TrackSpacing;
            }
            set {
                ValidateAndSetTrackSpacing(value);
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.ComponentModel.TypeConverterAttribute(typeof(ExpandableObjectWithoutDisplayConverter))]
        [System.ComponentModel.DisplayNameAttribute("Offsets")]
        public RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Setup.IImplementOffsets
            Offsets {
            get {
                return _Offsets;
            }
            set {
                ModelUtil.VerifyNotNull(value, "ImplementOffsets");
                _Offsets = ImplementOffsets.Create(value);
            }
        }

        internal static void Set(ImplementSettings toSet, ImplementSettings toCopy) {
            toSet._ImplementWidth = toCopy._ImplementWidth;
            toSet._Offsets = toCopy._Offsets;
            toSet._TrackSpacing = toCopy._TrackSpacing;
            toSet.vrPhysicalImplementWidth = toCopy.vrPhysicalImplementWidth;
            toSet.dtHitchType = toCopy.dtHitchType;
            toSet.vrImplementInGroundTurnRadius = toCopy.vrImplementInGroundTurnRadius;
        }

        internal static
            ImplementSettings
            Create(
            RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Setup.IImplementSettings
                settings) {
            ImplementSettings value = new ImplementSettings();
            Set(value, (ImplementSettings)settings);
            return value;
        }

        public void SetReferences() {
            if (_ImplementWidth != null) {
                _ImplementWidth.SetReferences();
            }
            if (_Offsets != null) {
                _Offsets.SetReferences();
            }
            if (_TrackSpacing != null) {
                _TrackSpacing.SetReferences();
            }
            ModelUtil.ClearNamespace(vrPhysicalImplementWidth);
            ModelUtil.ClearNamespace(vrImplementInGroundTurnRadius);
            ModelUtil.ClearNamespace(dtHitchType);
        }

        public bool ValidateReferences(System.Collections.Generic.ICollection<string> errors) {
            try {
                ValidateAndSetWidth(Width);
                ValidateAndSetTrackSpacing(TrackSpacing);
                ValidatePhysicalWidth(PhysicalWidth);
                ValidateHitchType(errors);
                ValidateImplementInGroundTurnRadius(ImplementInGroundTurnRadius);
            } catch(System.Exception ex) {
                errors.Add(ex.Message);
            }
            return errors.Count == 0;
        }

        private void ValidateImplementInGroundTurnRadius(RallaRia.Representation.RepresentationSystem.VariableNumber value)
        {
            if(ImplementInGroundTurnRadius != null)
            {
                ModelUtil.VerifyRepresentation(value,
                                               ImplementInGroundTurnRadiusRepTag,
                                               "ImplementInGroundTurnRadius");
            }

        }

        private void ValidateAndSetWidth(RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Setup.IDistanceChoice value) 
        {
            ModelUtil.VerifyNotNull(value, "Width");
            _ImplementWidth = DistanceChoice.Create(value);
         }

        private void ValidatePhysicalWidth(RallaRia.Representation.RepresentationSystem.VariableNumber value){
            ModelUtil.VerifyNotNull(value, "PhysicalImplementWidth");
            ModelUtil.VerifyRepresentation(value, PhysicalWidthRepTag, "PhysicalImplementWidth");
        }    

        private void ValidateAndSetTrackSpacing(RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Setup.IDistanceChoice value) 
        {
            ModelUtil.VerifyNotNull(value, "TrackSpacing");
            _TrackSpacing = DistanceChoice.Create(value);
        }

        public bool ValidateHitchType(ICollection<string> errors)
        {
            if (dtHitchType != null && !ModelUtil.RepresentationMatches(HitchType, HitchTypeRepTag))
            {
                errors.Add(ModelUtil.FormValidationError(
                                "IImplementSettings.HitchType"
                                , string.Format(Strings.InvalidRepDomainIdErrorFmt,
                                                ModelUtil.GetRepDomainId(HitchType),
                                                ModelUtil.GetRepDomainId(HitchTypeRepTag))));
                return false;
            }

            return true;
        }
    }
}
