namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.SetupModel
{
    using System.Xml.Serialization;
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:schemas-rallaria-com:Setup")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.ComponentModel.TypeConverter(typeof(global::RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.DataModels.ExpandableObjectWithoutDisplayConverter))]
    public class RTKBaseStation {
        
        [System.Xml.Serialization.XmlElementAttribute("LastModified")]
        public System.DateTime LastModified {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool LastModifiedSpecified {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlElementAttribute("SourceNode")]
        public string SourceNode {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlElementAttribute("StringGuid")]
        public string StringGuid {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlElementAttribute("Name")]
        public string Name {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlElementAttribute("IOTConnection", typeof(IOTConnection))]
        [System.Xml.Serialization.XmlElementAttribute("RadioConnection", typeof(RTKRadio))]
///<summary>Choose one of the available connection modes to the base station.</summary>
  [System.ComponentModel.TypeConverter(typeof(global::RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.DataModels.ExpandableObjectWithoutDisplayConverter))]
        public virtual object Item {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlElementAttribute("VersionDelimiter", Namespace="urn:schemas-rallaria-com:SetupCore")]
        [System.ComponentModel.TypeConverter(typeof(global::RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.DataModels.CollectionConverter<string>))]
        public virtual System.Collections.Generic.List<string> VersionDelimiter {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Namespace="urn:schemas-rallaria-com:SetupCore")]
        public string VersionsEnd {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute("Creator")]
        public string Creator {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute("CreationDate")]
        public System.DateTime CreationDate {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool CreationDateSpecified {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute("SourceSystem")]
        public string SourceSystem {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute("LastModifier")]
        public string LastModifier {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute("LastModifiedSystem")]
        public string LastModifiedSystem {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute("LastModifiedNode")]
        public string LastModifiedNode {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlAnyAttributeAttribute()]
        [System.ComponentModel.TypeConverter(typeof(global::RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.DataModels.CollectionConverter<System.Xml.XmlAttribute>))]
        public virtual System.Collections.Generic.List<System.Xml.XmlAttribute> AnyAttr {
            get;
            set;
        }

        public RTKBaseStation()
        {
        }
    }
}
