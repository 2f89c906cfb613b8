using System;
using System.Collections.Generic;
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
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:schemas-rallaria-com:RCD:Setup")]
	[TypeConverter(typeof(ExpandableObjectWithoutDisplayConverter))]
	public class ProductMixUseType : DFModels.RCD.Log.IProductMixUse, IRcdEntityProcessor
	{
		/// <remarks/>
		[System.Xml.Serialization.XmlElementAttribute("Carrier")]
		public ProductMixUseTypeCarrier _Carrier;
		
		/// <remarks/>
		[System.Xml.Serialization.XmlElementAttribute("ProductMixComponent")]
		public ProductMixUseTypeProductMixComponent[] _ProductMixComponent;
		
		/// <remarks/>
		[System.Xml.Serialization.XmlElementAttribute("SolutionRate")]
		public VariableRepresentationValueType _SolutionRate;
		
		/// <remarks/>
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public string productMixTemplateRef;
		
		/// <remarks/>
		[System.Xml.Serialization.XmlAttributeAttribute()]
		[System.ComponentModel.DefaultValueAttribute(false)]
		public bool locked;
		
		private DFModels.RCD.Setup.IProductMix _template;

		/// <remarks/>
		public ProductMixUseType()
		{
			locked = false;
		}

		[XmlIgnore]
		public bool Locked
		{
			get
			{
				return locked;
			}
			set
			{
				locked = value;
			}
		}

		[TypeConverter(typeof(ExpandableObjectWithoutDisplayConverter))]
		[XmlIgnore]
		public VariableNumber SolutionRate
		{
			get
			{
				return ModelUtil.CreateVariableNum(_SolutionRate);
			}
			set
			{
				ModelUtil.VerifyNotNull(value, "SolutionRate");
				ModelUtil.SetType(ref _SolutionRate, value);
			}
		}

		[TypeConverter(typeof(ExpandableObjectWithoutDisplayConverter))]
		[DisplayName("Product Mix Template")]
		[XmlIgnore]
		public DFModels.RCD.Setup.IProductMix Template
		{
			get
			{
				return _template;
			}
			set
			{
				_template = value;
			}
		}

		[TypeConverter(typeof(ExpandableObjectWithoutDisplayConverter))]
		[DisplayName("Product Mix Carrier")]
		[XmlIgnore]
		public DFModels.RCD.Setup.IProductMixCarrier MixCarrier
		{
			get
			{
				return _Carrier;
			}
			set
			{
				_Carrier = ProductMixUseTypeCarrier.Create(value);
			}
		}

		[TypeConverter(typeof(CollectionConverter<DFModels.RCD.Setup.IProductMixComponent>))]
		[DisplayName("Product Mix Components")]
		[XmlIgnore]
		public IList<DFModels.RCD.Setup.IProductMixComponent> Components
		{
			get
			{
				DFModels.RCD.Setup.IProductMixComponent[] arr = _ProductMixComponent;
				return ModelUtil.CreateReadOnlyList(arr);
			}
			set
			{
				ModelUtil.VerifyNotNull(value, "Components");
				ModelUtil.CopyToArray(ref _ProductMixComponent, value,
					delegate(DFModels.RCD.Setup.IProductMixComponent entity)
					{
						return ProductMixUseTypeProductMixComponent.Create(entity);
					});
			}
		}

		/// <summary>Sets the reference objects for this product mix use.</summary>
		public virtual void SetReferences()
		{
			throw new NotSupportedException();
		}

		/// <summary>Sets the reference objects for this product mix use.</summary>
		public virtual void SetReferences(DFModels.RCD.Setup.ISetup setup)
		{
			if (!String.IsNullOrEmpty(productMixTemplateRef))
			{
				_template = setup.FindProductMix(new Guid(productMixTemplateRef));
			}

			if (_Carrier != null)
			{
				_Carrier.SetReferences(setup);
			}
			
			ModelUtil.SetReferences(_ProductMixComponent, setup);
			ModelUtil.ClearNamespace(_SolutionRate);
		}

		/// <summary>Validates references that have been set to other entities.</summary>
		/// <param name="errors">The collection to store error messages.</param>
		/// <returns>True if there are no errors; otherwise; false.</returns>
		public virtual Boolean ValidateReferences(ICollection<string> errors)
		{
			if (_Carrier != null)
			{
				if (!_Carrier.ValidateReferences(errors))
				{
					_Carrier.ValidateReferences(errors);
				}
			}

			ModelUtil.ValidateReferences(_ProductMixComponent, errors);	
			return (errors.Count == 0);
		}
	}
}
