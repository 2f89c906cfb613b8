namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.SetupModel
{
    using System.Xml.Serialization;
    using RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel;
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:schemas-rallaria-com:Setup")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.ComponentModel.TypeConverter(typeof(global::RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.DataModels.ExpandableObjectWithoutDisplayConverter))]
    public class ABCurve : TrackData {
        
        [System.Xml.Serialization.XmlElementAttribute("APoint", Order=0)]
        [System.ComponentModel.TypeConverter(typeof(global::RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.DataModels.ExpandableObjectWithoutDisplayConverter))]
        public virtual Point APoint {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlElementAttribute("BPoint", Order=1)]
        [System.ComponentModel.TypeConverter(typeof(global::RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.DataModels.ExpandableObjectWithoutDisplayConverter))]
        public virtual Point BPoint {
            get;
            set;
        }
        
  [System.Xml.Serialization.XmlElementAttribute("Heading", Order=2)]
  [System.ComponentModel.TypeConverter(typeof(global::RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.DataModels.ExpandableObjectWithoutDisplayConverter))]
        public virtual VariableNumberRepresentation _Heading
        {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlElementAttribute("OriginalTrackSpacing", Order=3)]
        [System.ComponentModel.TypeConverter(typeof(global::RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.DataModels.ExpandableObjectWithoutDisplayConverter))]
        public virtual VariableNumberRepresentation _OriginalTrackSpacing
        {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlElementAttribute("VersionDelimiter", Namespace="urn:schemas-rallaria-com:SetupCore", Order=4)]
        [System.ComponentModel.TypeConverter(typeof(global::RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.DataModels.CollectionConverter<string>))]
        public virtual System.Collections.Generic.List<string> VersionDelimiter1 {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlElementAttribute("VersionsEnd", Namespace="urn:schemas-rallaria-com:SetupCore", Order=5)]
        public string VersionsEnd1 {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlAnyAttributeAttribute()]
        [System.ComponentModel.TypeConverter(typeof(global::RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.DataModels.CollectionConverter<System.Xml.XmlAttribute>))]
        public virtual System.Collections.Generic.List<System.Xml.XmlAttribute> AnyAttr5 {
            get;
            set;
        }

        public ABCurve()
        {
        }
    }
}
