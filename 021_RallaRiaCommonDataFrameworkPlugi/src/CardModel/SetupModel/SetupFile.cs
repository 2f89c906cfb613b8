namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.SetupModel
{
    using System.Xml;
    using System.Xml.Serialization;
    using RallaRia.CommonDataFramework.ObjectModel;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="urn:schemas-rallaria-com:Setup")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="urn:schemas-rallaria-com:Setup", IsNullable=false)]
    [TypeConverter(typeof(RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.DataModels.ExpandableObjectWithoutDisplayConverter))]
    public class SetupFile {

        [System.Xml.Serialization.XmlElementAttribute("SourceApp")]
        [TypeConverter(typeof(RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.DataModels.ExpandableObjectWithoutDisplayConverter))]
        public virtual SetupFileSourceApp SourceApp { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("FileSchemaVersion")]
        [TypeConverter(typeof(RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.DataModels.ExpandableObjectWithoutDisplayConverter))]
        public virtual FileSchemaContentVersionInfoType FileSchemaVersion { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("Setup")]
        [TypeConverter(typeof(RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.DataModels.ExpandableObjectWithoutDisplayConverter))]
        public virtual SetupModel Setup { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        [DefaultValue("en-US")]
        public string language;

        [System.Xml.Serialization.XmlAnyAttribute]
        [TypeConverter(typeof(RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.DataModels.CollectionConverter<XmlAttribute>))]
        public virtual System.Collections.Generic.List<System.Xml.XmlAttribute> AnyAttr { get; set; }

        public SetupFile()
        {
            this.language = "en-US";
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="urn:schemas-rallaria-com:Setup")]
    [TypeConverter(typeof(RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.DataModels.ExpandableObjectWithoutDisplayConverter))]
    public class SetupFileSourceApp : SourceAppVersionInfoType {
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:schemas-rallaria-com:Setup")]
    [TypeConverter(typeof(RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.DataModels.ExpandableObjectWithoutDisplayConverter))]
    public class SourceAppVersionInfoType {

        [System.Xml.Serialization.XmlAttributeAttribute("SourceAppClientId")]
        public string SourceAppClientId { get; set; }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int minor;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int major;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int build;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int revision;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string nameSourceApp;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string uuidSourceAppNode;

        [System.Xml.Serialization.XmlAnyAttribute]
        [TypeConverter(typeof(RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.DataModels.CollectionConverter<XmlAttribute>))]
        public virtual System.Collections.Generic.List<System.Xml.XmlAttribute> AnyAttr { get; set; }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:schemas-rallaria-com:Setup")]
    [TypeConverter(typeof(RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.DataModels.ExpandableObjectWithoutDisplayConverter))]
    public class SourceInformation {
        
        [System.Xml.Serialization.XmlElementAttribute("DisplayName")]
        public string DisplayName { get; set; }
        
        [System.Xml.Serialization.XmlElementAttribute("Version")]
        public string Version { get; set; }
        
        [System.Xml.Serialization.XmlElementAttribute("SourceApplication")]
        public string SourceApplication { get; set; }
        
        [System.Xml.Serialization.XmlElementAttribute("VersionDelimiter", Namespace="urn:schemas-rallaria-com:SetupCore")]
        [TypeConverter(typeof(RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.DataModels.CollectionConverter<string>))]
        public virtual System.Collections.Generic.List<string> VersionDelimiter { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("VersionsEnd", Namespace="urn:schemas-rallaria-com:SetupCore")]
        public string VersionsEnd { get; set; }
        
        [System.Xml.Serialization.XmlAnyAttribute()]
        [TypeConverter(typeof(RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.DataModels.CollectionConverter<XmlAttribute>))]
        public virtual System.Collections.Generic.List<System.Xml.XmlAttribute> AnyAttr { get; set; }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:schemas-rallaria-com:Setup")]
    [TypeConverter(typeof(RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.DataModels.ExpandableObjectWithoutDisplayConverter))]
    public class RTKAssignment {
        
        [System.Xml.Serialization.XmlElementAttribute("RTKBaseStationRef")]
        public string RTKBaseStationRef { get; set; }
        
        [System.Xml.Serialization.XmlElementAttribute("FieldRef", typeof(string))]
        [System.Xml.Serialization.XmlElementAttribute("TrackRef", typeof(string))]
        [System.Xml.Serialization.XmlChoiceIdentifierAttribute("ItemElementName")]
        public string Item { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [TypeConverter(typeof(RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.DataModels.ExpandableObjectWithoutDisplayConverter))]
        public virtual ItemChoiceType2 ItemElementName { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("VersionDelimiter", Namespace="urn:schemas-rallaria-com:SetupCore")]
        [TypeConverter(typeof(RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.DataModels.CollectionConverter<string>))]
        public virtual System.Collections.Generic.List<string> VersionDelimiter { get; set; }
        
        [System.Xml.Serialization.XmlElementAttribute("VersionsEnd", Namespace="urn:schemas-rallaria-com:SetupCore")]
        public string VersionsEnd { get; set; }
        
        [System.Xml.Serialization.XmlAttributeAttribute("AssignmentDateTime")]
        public System.DateTime AssignmentDateTime { get; set; }
        
        [System.Xml.Serialization.XmlAnyAttribute()]
        [TypeConverter(typeof(RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.DataModels.CollectionConverter<XmlAttribute>))]
        public virtual System.Collections.Generic.List<System.Xml.XmlAttribute> AnyAttr { get; set; }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:schemas-rallaria-com:Setup")]
    [TypeConverter(typeof(RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.DataModels.ExpandableObjectWithoutDisplayConverter))]
    public class IOTConnection {
        
        [System.Xml.Serialization.XmlElementAttribute("VersionDelimiter", Namespace="urn:schemas-rallaria-com:SetupCore")]
        [TypeConverter(typeof(RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.DataModels.CollectionConverter<string>))]
        public virtual System.Collections.Generic.List<string> VersionDelimiter { get; set; }
        
        [System.Xml.Serialization.XmlElementAttribute("VersionsEnd", Namespace="urn:schemas-rallaria-com:SetupCore")]
        public string VersionsEnd { get; set; }
        
        [System.Xml.Serialization.XmlAttributeAttribute("BaseDiagnosticsTopic")]
        public string BaseDiagnosticsTopic { get; set; }
        
        [System.Xml.Serialization.XmlAttributeAttribute("RoverLocationsTopic")]
        public string RoverLocationsTopic { get; set; }
        
        [System.Xml.Serialization.XmlAttributeAttribute("RTKCorrectionsTopic")]
        public string RTKCorrectionsTopic { get; set; }
        
        [System.Xml.Serialization.XmlAnyAttribute()]
        [TypeConverter(typeof(RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.DataModels.CollectionConverter<XmlAttribute>))]
        public virtual System.Collections.Generic.List<System.Xml.XmlAttribute> AnyAttr { get; set; }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:schemas-rallaria-com:Setup")]
    [TypeConverter(typeof(RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.DataModels.ExpandableObjectWithoutDisplayConverter))]
    public class RTKRadio {
        
        [System.Xml.Serialization.XmlElementAttribute("RadioType")]
        [TypeConverter(typeof(RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.DataModels.ExpandableObjectWithoutDisplayConverter))]
        public virtual DefinedValueRepresentation _RadioType { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("OperatingMode")]
        [TypeConverter(typeof(RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.DataModels.ExpandableObjectWithoutDisplayConverter))]
        public virtual DefinedValueRepresentation _OperatingMode { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("Frequency")]
        [TypeConverter(typeof(RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.DataModels.ExpandableObjectWithoutDisplayConverter))]
        public virtual VariableNumberRepresentation _Frequency { get; set; }
        
        [System.Xml.Serialization.XmlElementAttribute("Channel")]
        [TypeConverter(typeof(RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.DataModels.ExpandableObjectWithoutDisplayConverter))]
        public virtual ushort Channel { get; set; }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ChannelSpecified { get; set; }
        
        [System.Xml.Serialization.XmlElementAttribute("TimeSlot")]
        [TypeConverter(typeof(RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.DataModels.ExpandableObjectWithoutDisplayConverter))]
        public virtual ushort TimeSlot { get; set; }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TimeSlotSpecified { get; set; }
        
        [System.Xml.Serialization.XmlElementAttribute("VersionDelimiter", Namespace="urn:schemas-rallaria-com:SetupCore")]
        [TypeConverter(typeof(RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.DataModels.CollectionConverter<string>))]
        public virtual System.Collections.Generic.List<string> VersionDelimiter { get; set; }
        
        [System.Xml.Serialization.XmlElementAttribute("VersionsEnd", Namespace="urn:schemas-rallaria-com:SetupCore")]
        public string VersionsEnd { get; set; }
        
        [System.Xml.Serialization.XmlAttributeAttribute("NetworkId")]
        [TypeConverter(typeof(RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.DataModels.ExpandableObjectWithoutDisplayConverter))]
        public virtual ushort NetworkId { get; set; }
        
        [System.Xml.Serialization.XmlAnyAttribute()]
        [TypeConverter(typeof(RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.DataModels.CollectionConverter<XmlAttribute>))]
        public virtual System.Collections.Generic.List<System.Xml.XmlAttribute> AnyAttr { get; set; }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:schemas-rallaria-com:Setup")]
    [TypeConverter(typeof(RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.DataModels.ExpandableObjectWithoutDisplayConverter))]
    public class DefinedValueRepresentation : RepresentationValue {
        
        [System.Xml.Serialization.XmlElementAttribute("VersionDelimiter", Namespace="urn:schemas-rallaria-com:SetupCore")]
        [TypeConverter(typeof(RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.DataModels.CollectionConverter<string>))]
        public virtual System.Collections.Generic.List<string> VersionDelimiter { get; set; }
        
        [System.Xml.Serialization.XmlElementAttribute("VersionsEnd", Namespace="urn:schemas-rallaria-com:SetupCore")]
        public string VersionsEnd { get; set; }
        
        [System.Xml.Serialization.XmlAttributeAttribute("Value")]
        public string Value { get; set; }

        [System.Xml.Serialization.XmlAnyAttribute()]
        [TypeConverter(typeof(RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.DataModels.CollectionConverter<XmlAttribute>))]
        public virtual System.Collections.Generic.List<System.Xml.XmlAttribute> AnyAttr1 { get; set; }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:schemas-rallaria-com:Setup")]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(VariableNumberRepresentation))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(DefinedValueRepresentation))]
    [TypeConverter(typeof(RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.DataModels.ExpandableObjectWithoutDisplayConverter))]
    public abstract class RepresentationValue {
        
        [System.Xml.Serialization.XmlAttributeAttribute("Representation")]
        public string Representation { get; set; }

        [System.Xml.Serialization.XmlAnyAttribute()]
        [TypeConverter(typeof(RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.DataModels.CollectionConverter<XmlAttribute>))]
        public virtual System.Collections.Generic.List<System.Xml.XmlAttribute> AnyAttr { get; set; }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:schemas-rallaria-com:Setup")]
    [TypeConverter(typeof(RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.DataModels.ExpandableObjectWithoutDisplayConverter))]
    public class VariableNumberRepresentation : RepresentationValue {
        
        [System.Xml.Serialization.XmlElementAttribute("VersionDelimiter", Namespace="urn:schemas-rallaria-com:SetupCore")]
        [TypeConverter(typeof(RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.DataModels.CollectionConverter<string>))]
        public virtual System.Collections.Generic.List<string> VersionDelimiter { get; set; }
        
        [System.Xml.Serialization.XmlElementAttribute("VersionsEnd", Namespace="urn:schemas-rallaria-com:SetupCore")]
        public string VersionsEnd { get; set; }
        
        [System.Xml.Serialization.XmlAttributeAttribute("Value")]
        public double Value { get; set; }
        
        [System.Xml.Serialization.XmlAttributeAttribute("SourceUnit")]
        public string SourceUnit { get; set; }

        [System.Xml.Serialization.XmlAnyAttribute()]
        [TypeConverter(typeof(RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.DataModels.CollectionConverter<XmlAttribute>))]
        public virtual System.Collections.Generic.List<System.Xml.XmlAttribute> AnyAttr1 { get; set; }
    }
}
