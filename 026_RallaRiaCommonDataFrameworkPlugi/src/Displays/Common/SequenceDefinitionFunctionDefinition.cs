namespace RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.DataModels.RCD.Displays.Common
{
	using System;
	using System.ComponentModel;
	using System.Collections.Generic;
	using System.Xml.Serialization;
	using RallaRia.Representation.RepresentationSystem;
	using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Setup;

	[System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="urn:schemas-rallaria-com:RCD:Setup")]
	[System.SerializableAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
	[TypeConverter(typeof(ExpandableObjectWithoutDisplayConverter))]
	public class SequenceDefinitionFunctionDefinition : FunctionDefinition, IFunctionDefinition {
		[System.Xml.Serialization.XmlElementAttribute("vrFunctionActivationDistance", typeof(VariableRepresentationValueType))]
		[System.Xml.Serialization.XmlElementAttribute("vrFunctionActivationTime", typeof(VariableRepresentationValueType))]
		[System.Xml.Serialization.XmlChoiceIdentifierAttribute("_Item1ElementName")]
		public VariableRepresentationValueType _Item1;
		
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public Item1ChoiceType _Item1ElementName;

		private const int FnOffsetDistanceRepTag = 158;
		private const int FnSeqActivationTimeRepTag = 156;

		[System.Xml.Serialization.XmlIgnoreAttribute()]
		[TypeConverter(typeof(ExpandableObjectWithoutDisplayConverter))]
		public VariableNumber FunctionActivationDistance
		{
			get
			{
				if (this._Item1ElementName != Item1ChoiceType.vrFunctionActivationDistance)
				{
					return null;
				}

				return ModelUtil.CreateVariableNum(this._Item1);
			}
			set
			{
				ModelUtil.VerifyNotNull(value, "FunctionActivationDistance");
				ModelUtil.VerifyRepresentation(value, FnOffsetDistanceRepTag, "FunctionActivationDistance");
				ModelUtil.SetType(ref this._Item1, value);
				this._Item1ElementName = Item1ChoiceType.vrFunctionActivationDistance;
			}
		}
		
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		[TypeConverter(typeof(ExpandableObjectWithoutDisplayConverter))]
		public VariableNumber FunctionActivationTime
		{
			get
			{
				if (this._Item1ElementName != Item1ChoiceType.vrFunctionActivationTime)
				{
					return null;
				}

				return ModelUtil.CreateVariableNum(this._Item1);
			}
			set
			{
				ModelUtil.VerifyNotNull(value, "FunctionActivationTime");
				ModelUtil.VerifyRepresentation(value, FnSeqActivationTimeRepTag, "FunctionActivationTime");
				ModelUtil.SetType(ref this._Item1, value);
				this._Item1ElementName = Item1ChoiceType.vrFunctionActivationTime;
			}
		}

		internal static SequenceDefinitionFunctionDefinition Create(IFunctionDefinition entity)
		{
			return (SequenceDefinitionFunctionDefinition)((SequenceDefinitionFunctionDefinition)entity).MemberwiseClone();
		}

	    public override void SetReferences()
		{
			base.SetReferences();
			ModelUtil.ClearNamespace(this._Item1);
		}

		public override bool ValidateReferences(ICollection<string> errors)
		{
			base.ValidateReferences(errors);

			if (this._Item1ElementName == Item1ChoiceType.vrFunctionActivationDistance)
			{
				if (this.FunctionActivationDistance == null)
				{
					errors.Add(ModelUtil.FormValidationError("IFunctionDefinition",
						String.Format(Strings.ParamIsNullErrorFmt, "FunctionActivationDistance")));
					return false;
				}
				if (!ModelUtil.RepresentationMatches(
					this.FunctionActivationDistance, FnOffsetDistanceRepTag))
				{
					errors.Add(ModelUtil.FormValidationError("IFunctionDefinition.FunctionActivationDistance",
						String.Format(Strings.InvalidRepDomainIdErrorFmt,
						ModelUtil.GetRepDomainId(this.FunctionActivationDistance),
						ModelUtil.GetRepDomainId(FnOffsetDistanceRepTag))));
					return false;
				}
			}
			else
			{
				if (this.FunctionActivationTime == null)
				{
					errors.Add(ModelUtil.FormValidationError("IFunctionDefinition",
						String.Format(Strings.ParamIsNullErrorFmt, "FunctionActivationTime")));
					return false;
				}
				if (!ModelUtil.RepresentationMatches(
					this.FunctionActivationTime, FnSeqActivationTimeRepTag))
				{
					errors.Add(ModelUtil.FormValidationError("IFunctionDefinition.FunctionActivationTime",
						String.Format(Strings.InvalidRepDomainIdErrorFmt,
						ModelUtil.GetRepDomainId(this.FunctionActivationTime),
						ModelUtil.GetRepDomainId(FnSeqActivationTimeRepTag))));
					return false;
				}
			}

			return errors.Count == 0;
		}

	}
}
