namespace RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.DataModels.RCD.Displays.Common
{
	using System;
	using System.ComponentModel;
	using System.Collections.Generic;
	using System.Xml.Serialization;
	using RallaRia.Representation.RepresentationSystem;
	using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Setup;

	[System.Xml.Serialization.XmlIncludeAttribute(typeof(SubFieldType))]
	[System.Xml.Serialization.XmlIncludeAttribute(typeof(FieldType))]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:schemas-rallaria-com:RCD:Setup")]
	[System.SerializableAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
	[TypeConverter(typeof(ExpandableObjectWithoutDisplayConverter))]
		public class LandUnitType : EntityReplicationNamedType, ILandUnit
		{
		
		/// <summary>
			/// The total area of this LandUnit.
		/// </summary>
		[System.Xml.Serialization.XmlElementAttribute("Area")]
		public LandUnitTypeArea _Area;
		
		private const int AreaRepTag = 10;
		
		protected LandUnitType()
		{
		}

		protected LandUnitType(Guid id, Guid hostID)
			: base(id, hostID)
		{
	
		}

		[System.Xml.Serialization.XmlIgnoreAttribute()]
		[TypeConverter(typeof(ExpandableObjectWithoutDisplayConverter))]
		public VariableNumber Area
		{
			get
			{
				if (this._Area == null)
				{
					return null;
				}

				return ModelUtil.CreateVariableNum(this._Area);
			}
			set
			{
				if (value == null)
				{
					_Area = null;
					return;
				}
                ModelUtil.VerifyRepresentation(value, AreaRepTag, "Area");
				this._Area = new LandUnitTypeArea();
				ModelUtil.SetType(this._Area, value);
			}
		}

		public override void SetReferences(ISetup setup)
		{
			base.SetReferences(setup);

			if (this._Area != null)
			{
				ModelUtil.ClearNamespace(ref this._Area.variableRepresentation);
			}
		}
		
		public override bool ValidateReferences(ICollection<string> errors)
		{
			base.ValidateReferences(errors);
			if (this.Area != null && !ModelUtil.RepresentationMatches(this.Area, AreaRepTag) )
			{
				errors.Add(ModelUtil.FormValidationError(ID.ToString(), "ILandUnit.Area",
					String.Format(Strings.InvalidRepDomainIdErrorFmt,
					ModelUtil.GetRepDomainId(this.Area),
					ModelUtil.GetRepDomainId(AreaRepTag) )));
			}

			return errors.Count == 0;
		}
	}
	
	[System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="urn:schemas-rallaria-com:RCD:Setup")]
	[System.SerializableAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
	public class LandUnitTypeArea : VariableRepresentationValueType {
	}

	[System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:schemas-rallaria-com:RCD:Setup")]
	[System.SerializableAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
	public class SubFieldType : LandUnitType {
	}
}
