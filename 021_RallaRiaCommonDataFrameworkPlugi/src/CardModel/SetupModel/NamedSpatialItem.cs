namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.SetupModel
{
    using System.Xml.Serialization;
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:schemas-rallaria-com:Setup")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.ComponentModel.TypeConverter(typeof(global::RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.DataModels.ExpandableObjectWithoutDisplayConverter))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(TrackData))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(CircleTrack))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(AdaptiveCurves))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(ABLine))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(ABCurve))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(Prescription))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(Field))]
    public abstract class NamedSpatialItem : SpatialItem {

        [System.Xml.Serialization.XmlAttributeAttribute("Name")]
        public string Name {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlAnyAttributeAttribute()]
        [System.ComponentModel.TypeConverter(typeof(global::RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.DataModels.CollectionConverter<System.Xml.XmlAttribute>))]
        public virtual System.Collections.Generic.List<System.Xml.XmlAttribute> AnyAttr3 {
            get;
            set;
        }

        protected NamedSpatialItem()
        {
        }
    }
}
