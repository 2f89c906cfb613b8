namespace RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.DataModels.RCD.Displays.Common
{
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:schemas-rallaria-com:SpatialTypes")]
	[System.SerializableAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
	public class SpatialDataLayerReferenceType : EntityReplicationType {
		[System.Xml.Serialization.XmlAttributeAttribute(DataType="IDREF")]
		public string spatialDataLayerID;
	}
}
