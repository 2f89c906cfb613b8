namespace RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.DataModels.RCD.Displays.Common
{
    using System;
    using System.Xml.Serialization;
    using System.ComponentModel;
    using System.Collections.Generic;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:schemas-rallaria-com:RCD:SpatialCatalog:FieldImportExportWaterManagment")]
    public class BenchmarkDataType : EntityReplicationNamedStateType, RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Spatial.IBenchmarkElevation
    {
        private const Int32 ElevationRepTag = 74;
        
        [System.Xml.Serialization.XmlElementAttribute("ControlPoint", Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public BenchmarkDataTypeControlPoint _ControlPoint;
        
        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public VariableRepresentationValueType vrElevation;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public System.DateTime recordedDate;
        
        public BenchmarkDataType()
        {
        }

		public BenchmarkDataType(System.Guid id,System.Guid hostID) : base(id,hostID)
		{
		}

		[System.Xml.Serialization.XmlIgnoreAttribute()]
		[TypeConverter(typeof(ExpandableObjectWithoutDisplayConverter))]
		public RallaRia.CommonDataFramework.Plugins.RCD.SpatialTools.Common.IPoint ControlPoint
		{
			get
			{
				return _ControlPoint;
			}
            set
            {
                ModelUtil.VerifyNotNull(value, "ControlPoint");
				_ControlPoint = BenchmarkDataTypeControlPoint.Create(value);
            }
		}

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [TypeConverter(typeof(ExpandableObjectWithoutDisplayConverter))]
        public RallaRia.Representation.RepresentationSystem.VariableNumber Elevation
        {
            get
            {
                return ModelUtil.CreateVariableNum(this.vrElevation);
            }
            set
            {
                ModelUtil.VerifyNotNull(value, "Elevation");
                ModelUtil.VerifyRepresentation(value, ElevationRepTag, "Elevation");
                ModelUtil.SetType(ref this.vrElevation, value);
            }
        }

		[System.Xml.Serialization.XmlIgnoreAttribute()]
        public System.DateTime RecordedDate
        {
            get
            {
                return this.recordedDate;
            }
            set
            {
                this.recordedDate = value;
            }
        }

        ///<summary>
		/// Sets this instance's derived references after it is deserialized. This instance
        /// should not be used externally until XmlSerializerProxy.PostDeserialization is called.
        ///</summary>
		public override void SetReferences()
		{
			base.SetReferences();

            _ControlPoint.SetReferences();

            ModelUtil.ClearNamespace(this.vrElevation);
		}

        ///<summary>
        /// Validates this instance's reference and returns any errors.
        /// This instance should not be used prior to validation.
        ///</summary>
        public override Boolean ValidateReferences(ICollection<String> errors)
        {
			if (!base.ValidateReferences(errors))
			{
				return false;
			}

			if (this.vrElevation == null)
			{
				errors.Add(ModelUtil.FormValidationError(typeof(RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Spatial.IBenchmarkElevation).Name,
                                                                String.Format(Strings.ParamIsNullErrorFmt, "Elevation")));
				return false;
			}
			
			if (!ModelUtil.RepresentationMatches(this.Elevation, ElevationRepTag))
			{
				errors.Add(ModelUtil.FormValidationError(typeof(RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Spatial.IBenchmarkElevation).Name,
                                                                String.Format(Strings.InvalidRepDomainIdErrorFmt, ModelUtil.GetRepDomainId(this.Elevation), ModelUtil.GetRepDomainId(ElevationRepTag))));
				return false;
			}

			return true;
        }

		internal static BenchmarkDataType Create( RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Spatial.IBenchmarkElevation entity)
		{
			if( entity is BenchmarkDataType )
			{
				return (BenchmarkDataType)((BenchmarkDataType)entity).MemberwiseClone();
			}

			return ModelUtil.CreateShallowCopy<BenchmarkDataType>(entity);
		}
    }
}
