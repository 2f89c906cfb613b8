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
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:schemas-rallaria-com:Setup")]
    [System.ComponentModel.TypeConverterAttribute(typeof(RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.DataModels.ExpandableObjectWithoutDisplayConverter))]
    public class ImplementSettings {
        
        [System.Xml.Serialization.XmlElementAttribute("ImplementWidth")]
        [System.ComponentModel.TypeConverterAttribute(typeof(RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.DataModels.ExpandableObjectWithoutDisplayConverter))]
        public virtual DistanceChoice ImplementWidth {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlElementAttribute("Offsets")]
        [System.ComponentModel.TypeConverterAttribute(typeof(RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.DataModels.ExpandableObjectWithoutDisplayConverter))]
        public virtual ImplementOffsets Offsets {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlElementAttribute("PhysicalImplementWidth")]
        [System.ComponentModel.TypeConverterAttribute(typeof(RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.DataModels.ExpandableObjectWithoutDisplayConverter))]
        public virtual VariableNumberRepresentation _PhysicalImplementWidth {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlElementAttribute("HitchType")]
        [System.ComponentModel.TypeConverterAttribute(typeof(RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.DataModels.ExpandableObjectWithoutDisplayConverter))]
        public virtual DefinedValueRepresentation _HitchType {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlElementAttribute("InGroundTurnRadius")]
        [System.ComponentModel.TypeConverterAttribute(typeof(RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.DataModels.ExpandableObjectWithoutDisplayConverter))]
        public virtual VariableNumberRepresentation _InGroundTurnRadius {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlElementAttribute("VersionDelimiter", Namespace="urn:schemas-rallaria-com:SetupCore")]
        [System.ComponentModel.TypeConverterAttribute(typeof(RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.DataModels.CollectionConverter<string>))]
        public virtual System.Collections.Generic.List<string> VersionDelimiter {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlElementAttribute("VersionsEnd", Namespace="urn:schemas-rallaria-com:SetupCore")]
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
}
