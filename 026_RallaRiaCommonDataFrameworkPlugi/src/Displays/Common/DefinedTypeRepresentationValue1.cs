using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Xml.Serialization;

namespace RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.DataModels.RCD.Displays.Common {
  
  [Serializable]
  [GeneratedCode("xsd", "2.0.50727.3038")]
  [DesignerCategory("code")]
  [XmlType(AnonymousType=true, Namespace="urn:schemas-rallaria-com:Representation")]
  [XmlRoot("DefinedTypeRepresentationValue", Namespace="urn:schemas-rallaria-com:Representation", IsNullable=false)]
  public class DefinedTypeRepresentationValue1 {
    
    [System.Xml.Serialization.XmlAttributeAttribute()]
    public string value;
    
    [System.Xml.Serialization.XmlAttributeAttribute()]
    public string definedTypeRepresentation;
    
    public DefinedTypeRepresentationValue1() {
    }
  }
}
