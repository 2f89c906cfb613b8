namespace RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.DataModels.RCD.Displays.Common
{
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:schemas-rallaria-com:RCD:Setup")]
	[System.SerializableAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
	public class PhoneType : EntityReplicationNamedType {
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public string phoneTypeRef;
		
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public string number;
		
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public string @extension;
	}
}
