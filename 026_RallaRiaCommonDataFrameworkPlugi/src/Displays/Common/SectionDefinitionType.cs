namespace RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.DataModels.RCD.Displays.Common
{


	[System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:schemas-rallaria-com:RCD:LogFile")]
	[System.SerializableAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
	public class SectionDefinitionType : EntityReplicationType {
		
		[System.Xml.Serialization.XmlElementAttribute("SectionParallelPathOffset")]
		public VariableRepresentationValueType _SectionParallelPathOffset;
		
		[System.Xml.Serialization.XmlElementAttribute("SectionInlinePathOffset")]
		public VariableRepresentationValueType _SectionInlinePathOffset;
		
		[System.Xml.Serialization.XmlElementAttribute("SectionVerticalOffset")]
		public VariableRepresentationValueType _SectionVerticalOffset;
		
		[System.Xml.Serialization.XmlElementAttribute("SectionWidth")]
		public VariableRepresentationValueType _SectionWidth;
	}
}
