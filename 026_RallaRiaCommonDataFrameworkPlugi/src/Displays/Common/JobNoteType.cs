namespace RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.DataModels.RCD.Displays.Common
{
	using System;
	using System.ComponentModel;
	using System.Xml.Serialization;
	using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Setup;

	[System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:schemas-rallaria-com:RCD:Setup")]
	[System.SerializableAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
	[TypeConverter(typeof(ExpandableObjectWithoutDisplayConverter))]
	public class JobNoteType : EntityReplicationType, IJobNote
	{
		
		[System.Xml.Serialization.XmlElementAttribute("OperatorRef")]
		public EntityReplicationRefType _OperatorRef;
		
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public System.DateTime timeStamp;
		
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public string content;
		
		private IOperator _operator;

		public JobNoteType()
		{
		}

		public JobNoteType(Guid id, Guid hostID)
			: base(id, hostID)
		{
		}
			
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public string Content
		{
			get
			{
				return this.content;
			}
			set
			{
				ModelUtil.VerifyNotNull(value, "Content");
				if (value.Length > 254)
				{
					throw new ArgumentOutOfRangeException("value", String.Format(Strings.StringTooBigErrorFmt, "Content", 254));
				}
				this.content = value;
			}
		}
			
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		[TypeConverter(typeof(ExpandableObjectWithoutDisplayConverter))]
		public IOperator Operator
		{
			get
			{
				return this._operator;
			}
			set
			{
				this._operator = value;
				EntityReplicationRefType.Set(ref this._OperatorRef, value as EntityReplicationType);
			}
		}

		public override void SetReferences(ISetup setup)
		{
			if (this._OperatorRef != null)
			{
				this._operator = setup.FindOperator(new Guid(this._OperatorRef.eridRef));
			}
		}

		internal static JobNoteType Create(IJobNote entity)
		{
			return (JobNoteType)((JobNoteType)entity).MemberwiseClone();
		}
	}
}
