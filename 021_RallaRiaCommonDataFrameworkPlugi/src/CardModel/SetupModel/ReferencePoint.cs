namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.SetupModel {
    using System;
    using System.Xml.Serialization;
    using System.Collections.Generic;
    using RallaRia.CommonDataFramework.ObjectModel;
    using RallaRia.CommonDataFramework.ObjectModel.Utilities;
    using System.ComponentModel;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(ImplementOffsetReceiverPoint))]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:schemas-rallaria-com:Setup")]
    [System.ComponentModel.TypeConverterAttribute(typeof(RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.DataModels.ExpandableObjectWithoutDisplayConverter))]
    public class ReferencePoint {
        
        [System.Xml.Serialization.XmlElementAttribute("LateralOffset", Order=0)]
        [System.ComponentModel.TypeConverterAttribute(typeof(RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.DataModels.ExpandableObjectWithoutDisplayConverter))]
        public virtual VariableNumberRepresentation _LateralOffset {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlElementAttribute("LateralOffsetType", Order=1)]
        [System.ComponentModel.TypeConverterAttribute(typeof(RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.DataModels.ExpandableObjectWithoutDisplayConverter))]
        public virtual DefinedValueRepresentation _LateralOffsetType {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlElementAttribute("InlineOffset", Order=2)]
        [System.ComponentModel.TypeConverterAttribute(typeof(RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.DataModels.ExpandableObjectWithoutDisplayConverter))]
        public virtual VariableNumberRepresentation _InlineOffset {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlElementAttribute("VersionDelimiter", Namespace="urn:schemas-rallaria-com:SetupCore", Order=3)]
        [System.ComponentModel.TypeConverterAttribute(typeof(RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.DataModels.CollectionConverter<string>))]
        public virtual System.Collections.Generic.List<string> VersionDelimiter {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlElementAttribute("VersionsEnd", Namespace="urn:schemas-rallaria-com:SetupCore", Order=4)]
        public string VersionsEnd {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlAnyAttributeAttribute()]
        [System.ComponentModel.TypeConverterAttribute(typeof(RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.DataModels.CollectionConverter<System.Xml.XmlAttribute>))]
        public virtual System.Collections.Generic.List<System.Xml.XmlAttribute> AnyAttr {
            get;
            set;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:schemas-rallaria-com:Setup")]
    [System.ComponentModel.TypeConverterAttribute(typeof(RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.DataModels.ExpandableObjectWithoutDisplayConverter))]
    public class ImplementOffsetReceiverPoint : ReferencePoint {
        
        [System.Xml.Serialization.XmlElementAttribute("ElementDelimeter", Order=0)]
        public string ElementDelimeter {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlElementAttribute("VerticalReceiverToCuttingEdgeOffset", Order=1)]
        [System.ComponentModel.TypeConverterAttribute(typeof(RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.DataModels.ExpandableObjectWithoutDisplayConverter))]
        public virtual VariableNumberRepresentation _VerticalReceiverToCuttingEdgeOffset {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlElementAttribute("VersionDelimiter", Namespace="urn:schemas-rallaria-com:SetupCore", Order=2)]
        [System.ComponentModel.TypeConverterAttribute(typeof(RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.DataModels.CollectionConverter<string>))]
        public virtual System.Collections.Generic.List<string> VersionDelimiter1 {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlElementAttribute("VersionsEnd", Namespace="urn:schemas-rallaria-com:SetupCore", Order=3)]
        public string VersionsEnd1 {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlAnyAttributeAttribute()]
        [System.ComponentModel.TypeConverterAttribute(typeof(RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.DataModels.CollectionConverter<System.Xml.XmlAttribute>))]
        public virtual System.Collections.Generic.List<System.Xml.XmlAttribute> AnyAttr1 {
            get;
            set;
        }
    }
}
