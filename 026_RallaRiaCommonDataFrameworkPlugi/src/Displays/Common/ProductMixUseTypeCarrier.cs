using System;
using System.ComponentModel;
using System.Xml.Serialization;
using RallaRia.Representation.RepresentationSystem;
using DFModels = RallaRia.CommonDataFramework.Plugins.RCD.Models;

namespace RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.DataModels.RCD.Displays.Common
{
	/// <remarks/>
	[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
	[System.SerializableAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="urn:schemas-rallaria-com:RCD:Setup")]
	[TypeConverter(typeof(ExpandableObjectWithoutDisplayConverter))]
	public class ProductMixUseTypeCarrier : ProductMixComponentType, DFModels.RCD.Setup.IProductMixCarrier
	{
		/// <remarks/>
		[System.Xml.Serialization.XmlElementAttribute("SolutionRate")]
		public VariableRepresentationValueType _SolutionRate;


		[TypeConverter(typeof(ExpandableObjectWithoutDisplayConverter))]
		[XmlIgnore]
		public override VariableNumber SolutionRate
		{
			get
			{
				return ModelUtil.CreateVariableNum(_SolutionRate);
			}
			set
			{
				ModelUtil.VerifyNotNull(value, "SolutionRate");
				VerifySolutionRate(value);
				ModelUtil.SetType(ref _SolutionRate, value);
			}
		}

		/// <summary>Sets the reference objects for this product mix carrier.</summary>
		public override void SetReferences(DFModels.RCD.Setup.ISetup setup)
		{
			base.SetReferences(setup);

			ModelUtil.ClearNamespace(_SolutionRate);
		}

		internal static ProductMixUseTypeCarrier Create(DFModels.RCD.Setup.IProductMixCarrier entity)
		{
			return (ProductMixUseTypeCarrier)((ProductMixUseTypeCarrier) entity).MemberwiseClone();
		}
	}
}
