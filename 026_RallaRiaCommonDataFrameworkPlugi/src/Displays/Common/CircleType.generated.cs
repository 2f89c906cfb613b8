#pragma warning disable 1591

namespace RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.DataModels.RCD.Displays.Common {
    using System.Collections.Generic;
    using RallaRia.CommonDataFramework.Plugins.RCD.SpatialTools.Common;
    using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Spatial;
    using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD;
    using RallaRia.Representation.RepresentationSystem;

    /// <summary>
    ///<para xml:lang="en" business_use="none">RCD CIRCLE TYPE EPISODE DERIVED TYPE.&lt;br&gt; 
    /// FOR INTERNAL USE ONLY.&lt;br/&gt;&lt;br/&gt;
    /// Ver 1.2.1 - This clas is extended to support the TramLineAttribute UI.&lt;br/&gt;
    ///Ver 1.1.1 Refactored to CircleType episode when doing the Line Episode</para>
    ///</summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:schemas-rallaria-com:RCD:SpatialCatalog:Base")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class CircleType : EntityReplicationNamedStateType, ICircleTrack {
        private const int SaveMethodRepTag = 1017;
        private const int RadiusOffsetRepTag = 138;
        private const int RadialHeadingRepTag = 139;
        private const int RadiusShiftRepTag = 140;
        private const int CircleEdgeRadiusRepresentationTag = 365;
        private ITramLineAttribute _tramLineAttributes = default(ITramLineAttribute);
        public DefinedTypeRepresentationValue dtCircleSaveMethod = default(DefinedTypeRepresentationValue);
        /// <summary>
        /// Represents the CenterPoint element in the schema.<br/>
        /// Internal use only, it is very fragile and should NEVER be typecast to anything, but a IPoint within the RCD Model itself.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("CenterPoint")]
        public CircleTypeCenterPoint _CenterPoint = default(CircleTypeCenterPoint);
        public VariableRepresentationValueType vrRadiusOffset = default(VariableRepresentationValueType);
        public VariableRepresentationValueType vrRadialHeading = default(VariableRepresentationValueType);
        public VariableRepresentationValueType vrRadialShift = default(VariableRepresentationValueType);
        /// <summary>
        /// Represents the TramLineAttributes element in the schema.<br/>
        /// Internal use only, it is very fragile and should NEVER be typecast to anything, but a ITramLineAttribute within the RCD Model itself.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("TramLineAttributes")]
        public TramLineAttributeType _TramLineAttributes = default(TramLineAttributeType);
        public VariableRepresentationValueType vrOriginalDistanceToCenter = default(VariableRepresentationValueType);
        public VariableRepresentationValueType vrCircleEdgeRadius = default(VariableRepresentationValueType);
        /// <summary>
        ///<para xml:lang="en">This constructor has been added to support XML serialization. &lt;br/&gt;
        /// Do not use this constructor in software, use CircleType(ID id, ID hostID) instead.</para>
        ///</summary>
        public CircleType() {
        }
        ///<summary>
        /// Construct a CircleType, without a IPoint center point.<br/>
        /// Only use this constructor within an IDataCard.CreateEntity method.<br/>
        /// It may be used in unit tests.
        ///</summary>
        public CircleType(System.Guid id, System.Guid hostID) : 
                base(id, hostID) {
        }
        internal static CircleType Create(ICircleTrack entity) {
            return entity is CircleType ? (CircleType)((CircleType)entity).MemberwiseClone() : ModelUtil.CreateShallowCopy<CircleType>(entity);
        }
        /// <summary>
        ///<para xml:lang="en" business_use="field_data">The center point of the circle.</para>
        ///</summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public IPoint CenterPoint {
            get {
                return (this._CenterPoint != null) ? new SpatialTools.Common.Point(this._CenterPoint.longitude, this._CenterPoint.latitude) : null;
            }
            set {
                ModelUtil.VerifyNotNull(value, "CenterPoint");
                this._CenterPoint = new CircleTypeCenterPoint() {
                        latitude = value.Latitude,
                        longitude = value.Longitude
                };
            }
        }
        /// <summary>
        ///<para xml:lang="en" business_use="field_data_border">Circle drawing method.&lt;br&gt;&lt;br&gt;
        /// O: UserPicked&lt;br&gt;
        /// 1: ByPropagation&lt;br&gt;
        /// 2: ByPassCount&lt;br&gt;
        /// 3: FromEquations</para>
        ///</summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public DefinedTypeValue SaveMethod {
            get {
                return ModelUtil.CreateDefinedTypeVal(this.dtCircleSaveMethod);
            }
            set {
                ModelUtil.VerifyNotNull(value, "SaveMethod");
                ModelUtil.VerifyRepresentation(value, SaveMethodRepTag, "SaveMethod");
                ModelUtil.SetType(ref dtCircleSaveMethod, value);
            }
        }
        /// <summary>
        ///<para xml:lang="en" business_use="field_data">This is the distance from the segment to the edge of the last circle guidance judging from where the vehicle already were</para>
        ///</summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public VariableNumber RadiusOffset {
            get {
                return ModelUtil.CreateVariableNum(this.vrRadiusOffset);
            }
            set {
                ModelUtil.VerifyNotNull(value, "RadiusOffset");
                ModelUtil.VerifyRepresentation(value, RadiusOffsetRepTag, "RadiusOffset");
                ModelUtil.SetType(ref vrRadiusOffset, value);
            }
        }
        /// <summary>
        ///<para xml:lang="en" business_use="field_data">Angle which a spline circle started</para>
        ///</summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public VariableNumber RadialHeading {
            get {
                return ModelUtil.CreateVariableNum(this.vrRadialHeading);
            }
            set {
                ModelUtil.VerifyNotNull(value, "RadialHeading");
                ModelUtil.VerifyRepresentation(value, RadialHeadingRepTag, "RadialHeading");
                ModelUtil.SetType(ref vrRadialHeading, value);
            }
        }
        /// <summary>
        ///<para xml:lang="en" business_use="field_data">Distance which a spline circle has been shifted</para>
        ///</summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public VariableNumber RadialShift {
            get {
                return ModelUtil.CreateVariableNum(this.vrRadialShift);
            }
            set {
                ModelUtil.VerifyNotNull(value, "RadialShift");
                ModelUtil.VerifyRepresentation(value, RadiusShiftRepTag, "RadialShift");
                ModelUtil.SetType(ref vrRadialShift, value);
            }
        }
        /// <summary>
        ///<para xml:lang="en" business_use="field_data">Tramline Attributes</para>
        ///</summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.ComponentModel.TypeConverterAttribute(typeof(ExpandableObjectWithoutDisplayConverter))]
        public ITramLineAttribute TramLineAttribute {
            get {
                return this._tramLineAttributes;
            }
            set {
                ModelUtil.VerifyNotNull(value, "TramLineAttribte");
                this._tramLineAttributes = value;
            }
        }
        /// <summary>
        ///<para xml:lang="en" business_use="field_data">The radius of the circle.</para>
        ///<para business_use="field_data_border">The radius of the circle.</para>
        ///</summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public VariableNumber CircleEdgeRadius {
            get {
                return ModelUtil.CreateVariableNum(vrCircleEdgeRadius);
            }
            set {
                ModelUtil.VerifyNotNull(value, "CircleEdgeRadius");
                ModelUtil.VerifyRepresentation(value, CircleEdgeRadiusRepresentationTag, "CircleEdgeRadius");
                ModelUtil.SetType(ref vrCircleEdgeRadius, value);
            }
        }
        public override void SetReferences() {
            base.SetReferences();
            ModelUtil.ClearNamespace(this.dtCircleSaveMethod);
            ModelUtil.ClearNamespace(vrRadialHeading);
            ModelUtil.ClearNamespace(vrRadialShift);
            ModelUtil.ClearNamespace(vrRadiusOffset);
            if (_TramLineAttributes != null) {
                _tramLineAttributes = _TramLineAttributes;
            }
        }
        public override bool ValidateReferences(ICollection<string> errors) {
            if (!base.ValidateReferences(errors)) {
                return false;
            }
            if (this.dtCircleSaveMethod == null) {
                errors.Add(ModelUtil.FormValidationError("ICircleTrack", string.Format(Strings.ParamIsNullErrorFmt, "SaveMethod")));
            }
            if (this.vrRadiusOffset == null) {
                errors.Add(ModelUtil.FormValidationError("ICircleTrack", string.Format(Strings.ParamIsNullErrorFmt, "RadiusOffset")));
            }
            if (this.vrRadialHeading == null) {
                errors.Add(ModelUtil.FormValidationError("ICircleTrack", string.Format(Strings.ParamIsNullErrorFmt, "RadialHeading")));
            }
            if (this.vrRadialShift == null) {
                errors.Add(ModelUtil.FormValidationError("ICircleTrack", string.Format(Strings.ParamIsNullErrorFmt, "RadialShift")));
            }
            if (!ModelUtil.RepresentationMatches(this.SaveMethod, SaveMethodRepTag)) {
                errors.Add(ModelUtil.FormValidationError("ICircleTrack.SaveMethod", string.Format(Strings.InvalidRepDomainIdErrorFmt, 
                                                                                                   ModelUtil.GetRepDomainId(this.SaveMethod), 
                                                                                                   ModelUtil.GetRepDomainId(SaveMethodRepTag))));
            }
            if (!ModelUtil.RepresentationMatches(this.RadiusOffset, RadiusOffsetRepTag)) {
                errors.Add(ModelUtil.FormValidationError("ICircleTrack.RadiusOffset", string.Format(Strings.InvalidRepDomainIdErrorFmt, 
                                                                                                    ModelUtil.GetRepDomainId(this.RadiusOffset), 
                                                                                                    ModelUtil.GetRepDomainId(RadiusOffsetRepTag))));
            }
            if (!ModelUtil.RepresentationMatches(this.RadialHeading, RadialHeadingRepTag)) {
                errors.Add(ModelUtil.FormValidationError("ICircleTrack.RadialHeading", string.Format(Strings.InvalidRepDomainIdErrorFmt, 
                                                                                                     ModelUtil.GetRepDomainId(this.RadialHeading), 
                                                                                                     ModelUtil.GetRepDomainId(RadialHeadingRepTag))));
            }
            if (!ModelUtil.RepresentationMatches(this.RadialShift, RadiusShiftRepTag)) {
                errors.Add(ModelUtil.FormValidationError("ICircleTrack.RadialShift", string.Format(Strings.InvalidRepDomainIdErrorFmt, 
                                                                                                    ModelUtil.GetRepDomainId(this.RadialShift), 
                                                                                                    ModelUtil.GetRepDomainId(RadiusShiftRepTag))));
            }
            return errors.Count == 0;
        }
    }
}
#pragma warning restore 1591
