namespace RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.DataModels.RCD.Displays.Common
{
/// <remarks/>
[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
[System.SerializableAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="urn:schemas-rallaria-com:RCD:TransportLogFile")]
public class TransportTicketTypeCargo {
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute("OtherTransport", typeof(TransportOtherTransportType))]
    [System.Xml.Serialization.XmlElementAttribute("ProductTransport", typeof(TransportProductTransportType))]
    public TransportBaseType _Item;
}
}
