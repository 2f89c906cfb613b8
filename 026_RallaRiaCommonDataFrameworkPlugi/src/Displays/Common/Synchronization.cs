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
    public class Synchronization {
        
        /// <remarks/>
        [System.Xml.Serialization.XmlArray("NodeVersions")]
        [System.Xml.Serialization.XmlArrayItem("Node", IsNullable=false)]
        public NodeVersionsNode[] _NodeVersions;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlArray("EntityDeletions")]
        [System.Xml.Serialization.XmlArrayItem("Entity", IsNullable=false)]
        public string[] _EntityDeletions;
    }

    /// <remarks/>
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="urn:schemas-rallaria-com:BasicTypes")]
    [GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [XmlRootAttribute(Namespace="urn:schemas-rallaria-com:BasicTypes", IsNullable=false)]
    public class EntityDeletions {
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElement("Entity")]
        public string[] _Entity;
    }
}
