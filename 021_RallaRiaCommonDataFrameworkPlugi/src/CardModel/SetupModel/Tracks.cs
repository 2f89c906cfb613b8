namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.SetupModel
{
    using System.Xml.Serialization;
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:schemas-rallaria-com:Setup")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.ComponentModel.TypeConverter(typeof(global::RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.DataModels.ExpandableObjectWithoutDisplayConverter))]
    public class Tracks {
        
        [System.Xml.Serialization.XmlElementAttribute("ABCurve")]
        [System.ComponentModel.TypeConverter(typeof(global::RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.DataModels.CollectionConverter<ABCurve>))]
        public virtual System.Collections.Generic.List<ABCurve> ABCurve {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlElementAttribute("ABLine")]
        [System.ComponentModel.TypeConverter(typeof(global::RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.DataModels.CollectionConverter<ABLine>))]
        public virtual System.Collections.Generic.List<ABLine> ABLine {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlElementAttribute("AdaptiveCurve")]
        [System.ComponentModel.TypeConverter(typeof(global::RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.DataModels.CollectionConverter<AdaptiveCurves>))]
        public virtual System.Collections.Generic.List<AdaptiveCurves> AdaptiveCurve {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlElementAttribute("CircleTrack")]
        [System.ComponentModel.TypeConverter(typeof(global::RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.DataModels.CollectionConverter<CircleTrack>))]
        public virtual System.Collections.Generic.List<CircleTrack> CircleTrack {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlAnyAttributeAttribute()]
        [System.ComponentModel.TypeConverter(typeof(global::RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.DataModels.CollectionConverter<System.Xml.XmlAttribute>))]
        public virtual System.Collections.Generic.List<System.Xml.XmlAttribute> AnyAttr {
            get;
            set;
        }

        public Tracks()
        {
        }
    }
}
