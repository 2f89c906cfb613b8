namespace RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.DataModels.RCD.Displays.Common
{
	using System;
	using System.ComponentModel;
	using System.Xml.Serialization;
	using System.Collections.Generic;
	using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Setup;

	[System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:schemas-rallaria-com:RCD:Setup")]
	[System.SerializableAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
	[TypeConverter(typeof(ExpandableObjectWithoutDisplayConverter))]
	public abstract class SequenceDefinition : EntityReplicationNamedType
	{
		
		[System.Xml.Serialization.XmlElementAttribute("FunctionDefinition")]
		public SequenceDefinitionFunctionDefinition[] _FunctionDefinition;
		
		private List<IFunctionDefinition> _fxDefinitions = new List<IFunctionDefinition>();

		protected SequenceDefinition()
		{
		}

		protected SequenceDefinition(Guid id, Guid hostID)
			: base(id, hostID)
		{
		}

		[System.Xml.Serialization.XmlIgnoreAttribute()]
		[TypeConverter(typeof(CollectionConverter<IFunctionDefinition>))]
		[DisplayName("Function Definitions")]
		public System.Collections.Generic.IList<IFunctionDefinition> FunctionDefinitions
		{
			get
			{
				return this._fxDefinitions;
			}
			set
			{
				ModelUtil.VerifyNotNull(value, "FunctionDefinitions");
				SetFunctionDefinitions(value);
			}
		}
		
		public override void SetReferences()
		{
			base.SetReferences();
			if (this._FunctionDefinition != null)
			{
				foreach (SequenceDefinitionFunctionDefinition fxDef in this._FunctionDefinition)
				{
					fxDef.SetReferences();
				}
			}

			this._fxDefinitions = ModelUtil.CreateList<IFunctionDefinition>(
				this._FunctionDefinition);
		}
		
		public override bool ValidateReferences(ICollection<string> errors)
		{
			if (!base.ValidateReferences(errors))
			{
				return false;
			}

			if (this._FunctionDefinition != null)
			{
				foreach (SequenceDefinitionFunctionDefinition spec in this._FunctionDefinition)
				{
					if (!spec.ValidateReferences(errors))
					{
						return false;
					}
				}
			}
			return true;
		}

		internal void SetFunctionDefinitions(IList<IFunctionDefinition> functionDefinitions)
		{
			this._FunctionDefinition = new SequenceDefinitionFunctionDefinition[functionDefinitions.Count];
			for (int i = 0; i < functionDefinitions.Count; i++)
			{
				this._FunctionDefinition[i] = SequenceDefinitionFunctionDefinition
					.Create(functionDefinitions[i]);
			}

			this._fxDefinitions = new List<IFunctionDefinition>((IEnumerable<IFunctionDefinition>)functionDefinitions);
		}
	}
}
