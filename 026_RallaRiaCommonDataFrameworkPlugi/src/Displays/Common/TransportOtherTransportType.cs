namespace RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.DataModels.RCD.Displays.Common
{
/// <remarks/>
[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
[System.SerializableAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:schemas-rallaria-com:RCD:Setup")]
[System.ComponentModel.TypeConverterAttribute(typeof(ExpandableObjectWithoutDisplayConverter))]
public partial class TransportOtherTransportType : TransportBaseType {
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute("UserDefinedTypeInstanceRef")]
    public EntityReplicationRefType _UserDefinedTypeInstanceRef;
}
}
