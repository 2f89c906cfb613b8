namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.SetupModel
{
    using System.Xml.Serialization;
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:schemas-rallaria-com:Setup")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.ComponentModel.TypeConverter(typeof(global::RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.DataModels.ExpandableObjectWithoutDisplayConverter))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(VarietyLocator))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(NamedSpatialItem))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(TrackData))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(CircleTrack))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(AdaptiveCurves))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(ABLine))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(ABCurve))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(Prescription))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(Field))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(FlagInstance))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(Boundary))]
    public abstract class SpatialItem : UniqueEntity {
        
        [System.Xml.Serialization.XmlElementAttribute("SignalType", Order=0)]
        [System.ComponentModel.TypeConverter(typeof(global::RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.DataModels.ExpandableObjectWithoutDisplayConverter))]
        public virtual DefinedValueRepresentation _SignalType {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlElementAttribute("Geometry", Order=1)]
        [System.ComponentModel.TypeConverter(typeof(global::RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.DataModels.ExpandableObjectWithoutDisplayConverter))]
        public virtual FileObject Geometry {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlAnyAttributeAttribute()]
        [System.ComponentModel.TypeConverter(typeof(global::RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.DataModels.CollectionConverter<System.Xml.XmlAttribute>))]
        public virtual System.Collections.Generic.List<System.Xml.XmlAttribute> AnyAttr2 {
            get;
            set;
        }

        protected SpatialItem()
        {
        }
    }
}
