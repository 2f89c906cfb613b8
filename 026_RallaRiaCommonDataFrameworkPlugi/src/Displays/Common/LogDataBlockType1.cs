namespace RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.DataModels.RCD.Displays.Common {
    using System.Xml.Serialization;
    
    
    [System.Serializable]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="LogDataBlockType", Namespace="urn:schemas-rallaria-com:RCD:TransportLogFile")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class LogDataBlockType1 {
        
        [System.Xml.Serialization.XmlAnyElementAttribute()]
        public System.Xml.XmlElement _Any;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string logDataProcessor;
    }
}
