namespace RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.DataModels.RCD.Displays.Common
{
    using System;
    using System.ComponentModel;
    using System.Xml.Serialization;
    using System.Collections.Generic;
    using System.Xml;
    using System.Xml.Schema;
    using System.Xml.XPath;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [TypeConverter(typeof(ExpandableObjectWithoutDisplayConverter))]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:schemas-rallaria-com:RCD:SpatialCatalog:Base")]
    public class ABLineType : EntityReplicationNamedStateType, RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Spatial.IABLine
    {
        private const Int32 HeadingRepTag = 3;
        private const Int32 EastShiftComponentRepTag = 127;
        private const Int32 NorthShiftComponentRepTag = 128;
        private const Int32 SaveMethodRepTag = 1005;
        private RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Spatial.ITramLineAttribute _tramLineAttributes;
        private RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Spatial.IABLineSpatialProjection _spatialProjection;
        
        [System.Xml.Serialization.XmlElementAttribute("APoint")]
		public ABLineTypeAPoint _APoint;
        
        [System.Xml.Serialization.XmlElementAttribute("BPoint")]
		public ABLineTypeBPoint _BPoint;
        
		public VariableRepresentationValueType vrABLineHeading;
        
		public DefinedTypeRepresentationValue dtABLineSaveMethod;
        
		public VariableRepresentationValueType vrABLineEastShiftComponent;
        
		public VariableRepresentationValueType vrABLineNorthShiftComponent;
        
		[System.Xml.Serialization.XmlElementAttribute("TramLineAttributes")]
		public TramLineAttributeType _TramLineAttributes;
        
        [System.Xml.Serialization.XmlElementAttribute("SpatialProjection")]
		public ABLineTypeSpatialProjection _SpatialProjection;
        
        public ABLineType()
        {
        }

		public ABLineType( System.Guid id,System.Guid hostId) : base(id,hostId)
		{
		}
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [TypeConverter(typeof(ExpandableObjectWithoutDisplayConverter))]
        public RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Spatial.IAPoint APoint
        {
            get
            {
                return _APoint;
            }
            set
            {
                ModelUtil.VerifyNotNull(value, "APoint");
                _APoint = ABLineTypeAPoint.Create(value);
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [TypeConverter(typeof(ExpandableObjectWithoutDisplayConverter))]
        public RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Spatial.IBPoint BPoint
        {
            get
            {
                return _BPoint;
            }
            set
            {
                ModelUtil.VerifyNotNull(value, "BPoint");
                _BPoint = ABLineTypeBPoint.Create(value);
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public RallaRia.Representation.RepresentationSystem.DefinedTypeValue SaveMethod
        {
            get
            {
                return ModelUtil.CreateDefinedTypeVal(this.dtABLineSaveMethod);
            }
            set
            {
                ModelUtil.VerifyNotNull(value, "SaveMethod");
                ModelUtil.VerifyRepresentation(value, SaveMethodRepTag, "SaveMethod");
                ModelUtil.SetType(ref dtABLineSaveMethod, value);
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [TypeConverter(typeof(ExpandableObjectWithoutDisplayConverter))]
        public RallaRia.Representation.RepresentationSystem.VariableNumber Heading
        {
            get
            {
                return ModelUtil.CreateVariableNum(this.vrABLineHeading);
            }
            set
            {
                ModelUtil.VerifyNotNull(value, "Heading");
                ModelUtil.VerifyRepresentation(value, HeadingRepTag, "Heading");
                ModelUtil.SetType(ref vrABLineHeading, value);
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [TypeConverter(typeof(ExpandableObjectWithoutDisplayConverter))]
        public RallaRia.Representation.RepresentationSystem.VariableNumber EastShiftComponent
        {
            get
            {
                return ModelUtil.CreateVariableNum(this.vrABLineEastShiftComponent);
            }
            set
            {
                ModelUtil.VerifyNotNull(value, "EastShiftComponent");
                ModelUtil.VerifyRepresentation(value, EastShiftComponentRepTag, "EastShiftComponent");
                ModelUtil.SetType(ref vrABLineEastShiftComponent, value);
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [TypeConverter(typeof(ExpandableObjectWithoutDisplayConverter))]
        public RallaRia.Representation.RepresentationSystem.VariableNumber NorthShiftComponent
        {
            get
            {
                return ModelUtil.CreateVariableNum(this.vrABLineNorthShiftComponent);
            }
            set
            {
                ModelUtil.VerifyNotNull(value, "NorthShiftComponent");
                ModelUtil.VerifyRepresentation(value, NorthShiftComponentRepTag, "NorthShiftComponent");
                ModelUtil.SetType(ref vrABLineNorthShiftComponent, value);
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [TypeConverter(typeof(ExpandableObjectWithoutDisplayConverter))]
        public RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Spatial.ITramLineAttribute TramLineAttribute
        {
            get
            {
                return this._tramLineAttributes;
            }
            set
            {
                ModelUtil.VerifyNotNull(value, "TramLineAttribte");
                this._tramLineAttributes = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [TypeConverter(typeof(ExpandableObjectWithoutDisplayConverter))]
        public RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Spatial.IABLineSpatialProjection SpatialProjection
        {
            get
            {
                return this._spatialProjection;
            }
            set
            {
                ModelUtil.VerifyNotNull(value, "SpatialProjection");
                _spatialProjection = value;
                this._SpatialProjection = ABLineTypeSpatialProjection.Create(value);
            }
        }

        internal static ABLineType Create(RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Spatial.IABLine entity)
        {
            if (entity is ABLineType)
            {
                return (ABLineType)((ABLineType)entity).MemberwiseClone();
            }

            return ModelUtil.CreateShallowCopy<ABLineType>(entity);
        }

        ///<summary>
        /// Sets this instance's derived references after it is deserialized. This instance
        /// should not be used externally until XmlSerializerProxy.PostDeserialization is called.
        ///</summary>
        public override void SetReferences()
        {
            base.SetReferences();

            ModelUtil.ChangeDomainId(EastShiftComponentRepTag, this.vrABLineEastShiftComponent);
			_APoint.SetReferences();
			_BPoint.SetReferences();

			ModelUtil.ClearNamespace(this.dtABLineSaveMethod);
			ModelUtil.ClearNamespace(this.vrABLineEastShiftComponent);
			ModelUtil.ClearNamespace(this.vrABLineHeading);
			ModelUtil.ClearNamespace(this.vrABLineNorthShiftComponent);

			if (_TramLineAttributes != null)
			{
				_tramLineAttributes = _TramLineAttributes;
			}
			if (_SpatialProjection != null)
			{
				_spatialProjection = _SpatialProjection;
			}
        }

		///<summary>
		/// Validates this instance's reference and returns any errors.
		/// This instance should not be used prior to validation.
		///</summary>
		public override bool ValidateReferences(ICollection<String> errors)
		{
			base.ValidateReferences(errors);
			_APoint.ValidateReferences(errors);
			_BPoint.ValidateReferences(errors);

			if (dtABLineSaveMethod == null)
			{
				errors.Add(ModelUtil.FormValidationError(typeof(RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Spatial.IABLine).Name, String.Format(Strings.ParamIsNullErrorFmt, "SaveMethod")));
			}
			if (vrABLineEastShiftComponent == null)
			{
				errors.Add(ModelUtil.FormValidationError(typeof(RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Spatial.IABLine).Name, String.Format(Strings.ParamIsNullErrorFmt, "EastShiftComponent")));
			}
			if (vrABLineNorthShiftComponent == null)
			{
				errors.Add(ModelUtil.FormValidationError(typeof(RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Spatial.IABLine).Name, String.Format(Strings.ParamIsNullErrorFmt, "NorthShiftComponent")));
			}
			if (vrABLineHeading == null)
			{
				errors.Add(ModelUtil.FormValidationError(typeof(RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Spatial.IABLine).Name, String.Format(Strings.ParamIsNullErrorFmt, "Heading")));
			}
			if (!ModelUtil.RepresentationMatches(this.SaveMethod, SaveMethodRepTag))
			{
				errors.Add(ModelUtil.FormValidationError(typeof(RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Spatial.IABLine).Name + "." + "SaveMethod", String.Format(Strings.InvalidRepDomainIdErrorFmt, ModelUtil.GetRepDomainId(this.SaveMethod), ModelUtil.GetRepDomainId(SaveMethodRepTag))));
			}
			if (!ModelUtil.RepresentationMatches(this.EastShiftComponent, EastShiftComponentRepTag))
			{
				errors.Add(ModelUtil.FormValidationError(typeof(RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Spatial.IABLine).Name + "." + "EastShiftComponent", String.Format(Strings.InvalidRepDomainIdErrorFmt, ModelUtil.GetRepDomainId(this.EastShiftComponent), ModelUtil.GetRepDomainId(EastShiftComponentRepTag))));
			}
			if (!ModelUtil.RepresentationMatches(this.NorthShiftComponent, NorthShiftComponentRepTag))
			{
				errors.Add(ModelUtil.FormValidationError(typeof(RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Spatial.IABLine).Name + "." + "NorthShiftComponent", String.Format(Strings.InvalidRepDomainIdErrorFmt, ModelUtil.GetRepDomainId(this.NorthShiftComponent), ModelUtil.GetRepDomainId(NorthShiftComponentRepTag))));
			}
			if (!ModelUtil.RepresentationMatches(this.Heading, HeadingRepTag))
			{
				errors.Add(ModelUtil.FormValidationError(typeof(RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Spatial.IABLine).Name + "." + "Heading", String.Format(Strings.InvalidRepDomainIdErrorFmt, ModelUtil.GetRepDomainId(this.Heading), ModelUtil.GetRepDomainId(HeadingRepTag))));
			}

			return errors.Count == 0;
		}
    }
}
