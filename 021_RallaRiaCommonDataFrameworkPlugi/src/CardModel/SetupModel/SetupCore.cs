namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.SetupModel
{
    using System.CodeDom.Compiler;
    using System.Collections.Generic;
using System.Xml;
    using System.Xml.Serialization;
    using RallaRia.CommonDataFramework.ObjectModel;
    using System;
    using System.ComponentModel;
    
    [Serializable()]
    [GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [TypeConverter(typeof(RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.DataModels.ExpandableObjectWithoutDisplayConverter))]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(Namespace="urn:schemas-rallaria-com:Setup")]
    public class FileSchemaContentVersionInfoType
    {
        [XmlAttributeAttribute()]
        public int nonProductionCode;

        [XmlElementAttribute("FileSchemaContentVersion")]
        [TypeConverter(typeof(RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.DataModels.ExpandableObjectWithoutDisplayConverter))]
        public virtual FileSchemaContentVersionInfoTypeFileSchemaContentVersion FileSchemaContentVersion { get; set; }

        [XmlElementAttribute("UnitOfMeasureVersion")]
        [TypeConverter(typeof(RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.DataModels.ExpandableObjectWithoutDisplayConverter))]
        public virtual FileSchemaContentVersionInfoTypeUnitOfMeasureVersion UnitOfMeasureVersion { get; set; }

        [XmlElementAttribute("RepresentationSystemVersion")]
        [TypeConverter(typeof(RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.DataModels.ExpandableObjectWithoutDisplayConverter))]
        public virtual FileSchemaContentVersionInfoTypeRepresentationSystemVersion RepresentationSystemVersion { get; set; }

        [XmlElementAttribute("VersionDelimiter", Namespace="urn:schemas-rallaria-com:SetupCore")]
        [TypeConverter(typeof(RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.DataModels.CollectionConverter<string>))]
        public virtual List<string> VersionDelimiter { get; set; }

        [XmlElementAttribute("VersionsEnd", Namespace="urn:schemas-rallaria-com:SetupCore")]
        public string VersionsEnd { get; set; }

        [XmlAnyAttribute()]
        [TypeConverter(typeof(RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.DataModels.CollectionConverter<XmlAttribute>))]
        public virtual List<XmlAttribute> AnyAttr { get; set; }
        
        public FileSchemaContentVersionInfoType()
        {}				    
    }
    
    [Serializable()]
    [GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [TypeConverter(typeof(RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.DataModels.ExpandableObjectWithoutDisplayConverter))]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(AnonymousType=true, Namespace="urn:schemas-rallaria-com:Setup")]
    public class FileSchemaContentVersionInfoTypeFileSchemaContentVersion
    {
        [XmlAttributeAttribute()]
        public int major;

        [XmlAttributeAttribute()]
        public int minor;
        
        [XmlAnyAttribute()]
        [TypeConverter(typeof(RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.DataModels.CollectionConverter<XmlAttribute>))]
        public virtual List<XmlAttribute> AnyAttr { get; set; }	    
        
        public FileSchemaContentVersionInfoTypeFileSchemaContentVersion()
        { }	
    }
 
    [Serializable()]
    [GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [TypeConverter(typeof(RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.DataModels.ExpandableObjectWithoutDisplayConverter))]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(AnonymousType=true, Namespace="urn:schemas-rallaria-com:Setup")]
    public class FileSchemaContentVersionInfoTypeUnitOfMeasureVersion
    {
        [XmlAttributeAttribute()]
        public int major;

        [XmlAttributeAttribute()]
        public int minor;

        [XmlAnyAttribute()]
        [TypeConverter(typeof(RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.DataModels.CollectionConverter<XmlAttribute>))]
        public virtual List<XmlAttribute> AnyAttr { get; set; }	    
        
        public FileSchemaContentVersionInfoTypeUnitOfMeasureVersion()
        { }	    
    }
 
    [Serializable()]
    [GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [TypeConverter(typeof(RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.DataModels.ExpandableObjectWithoutDisplayConverter))]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(AnonymousType=true, Namespace="urn:schemas-rallaria-com:Setup")]
    public class FileSchemaContentVersionInfoTypeRepresentationSystemVersion
    {        
        [XmlAttributeAttribute()]
        public int major;

        [XmlAttributeAttribute()]
        public int minor;

        [XmlAnyAttribute()]
        [TypeConverter(typeof(RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.DataModels.CollectionConverter<XmlAttribute>))]
        public virtual List<XmlAttribute> AnyAttr { get; set; }	    
        
        public FileSchemaContentVersionInfoTypeRepresentationSystemVersion()
        {}
    }
}
