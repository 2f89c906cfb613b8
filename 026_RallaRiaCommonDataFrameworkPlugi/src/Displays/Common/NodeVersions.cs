namespace RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.DataModels.RCD.Displays.Common
{
    using System.CodeDom.Compiler;
    using System.ComponentModel;
    using System.Xml.Serialization;


    /// <remarks/>
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="urn:schemas-rallaria-com:BasicTypes")]
    [GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [XmlRootAttribute(Namespace="urn:schemas-rallaria-com:BasicTypes", IsNullable=false)]
    public class NodeVersions {
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElement("Node")]
        public NodeVersionsNode[] _Node;
    }

    /// <remarks/>
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="urn:schemas-rallaria-com:BasicTypes")]
    [GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    public class NodeVersionsNode {
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElement("ChangeException")]
        public NodeVersionsNodeChangeException _ChangeException;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttribute()]
        public string uuid;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttribute()]
        public System.DateTime lastSeen;
    }

    /// <remarks/>
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="urn:schemas-rallaria-com:BasicTypes")]
    [GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    public class NodeVersionsNodeChangeException {
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttribute()]
        public string erid;
    }
}
