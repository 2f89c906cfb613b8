namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.SetupModel
{
    using System.Xml.Serialization;
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:schemas-rallaria-com:Setup")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.ComponentModel.TypeConverter(typeof(global::RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.DataModels.ExpandableObjectWithoutDisplayConverter))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(CircleTrack))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(AdaptiveCurves))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(ABLine))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(ABCurve))]
    public abstract class TrackData : NamedSpatialItem {
        
        [System.Xml.Serialization.XmlElementAttribute("TramLineAttributes", Order=0)]
        [System.ComponentModel.TypeConverter(typeof(global::RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.DataModels.ExpandableObjectWithoutDisplayConverter))]
        public virtual TramLineAttribute TramLineAttributes {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlElementAttribute("SpatialProjection", Order=1)]
        [System.ComponentModel.TypeConverter(typeof(global::RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.DataModels.ExpandableObjectWithoutDisplayConverter))]
        public virtual SpatialProjection SpatialProjection {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlElementAttribute("VersionDelimiter", Namespace="urn:schemas-rallaria-com:SetupCore", Order=2)]
        [System.ComponentModel.TypeConverter(typeof(global::RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.DataModels.CollectionConverter<string>))]
        public virtual System.Collections.Generic.List<string> VersionDelimiter {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Namespace="urn:schemas-rallaria-com:SetupCore", Order=3)]
        public string VersionsEnd {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute("TaggedEntity")]
        public string TaggedEntity {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlAnyAttributeAttribute()]
        [System.ComponentModel.TypeConverter(typeof(global::RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.DataModels.CollectionConverter<System.Xml.XmlAttribute>))]
        public virtual System.Collections.Generic.List<System.Xml.XmlAttribute> AnyAttr4 {
            get;
            set;
        }

        protected TrackData()
        {
        }
    }
}
