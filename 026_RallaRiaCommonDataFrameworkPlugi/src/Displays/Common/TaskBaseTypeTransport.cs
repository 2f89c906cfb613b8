using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Xml.Serialization;

namespace RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.DataModels.RCD.Displays.Common {

[GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
[SerializableAttribute()]
[DesignerCategoryAttribute("code")]
[XmlTypeAttribute(AnonymousType=true, Namespace="urn:schemas-rallaria-com:RCD:Setup")]
public class TaskBaseTypeTransport {
    
    [XmlElementAttribute("OtherTransport", typeof(TransportOtherTransportType))]
    [XmlElementAttribute("ProductTransport", typeof(TransportProductTransportType))]
    public TransportBaseType _Item;
}

}
