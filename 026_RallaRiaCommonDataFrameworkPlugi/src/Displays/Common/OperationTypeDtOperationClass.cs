using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Xml.Serialization;

namespace RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.DataModels.RCD.Displays.Common {
  
  [Serializable]
  [GeneratedCode("xsd", "2.0.50727.3038")]
  [DesignerCategory("code")]
  [XmlType(AnonymousType=true, Namespace="urn:schemas-rallaria-com:RCD:Setup")]
  public class OperationTypeDtOperationClass : DefinedTypeRepresentationValue {
    
    public OperationTypeDtOperationClass() {
    }
  }
}
