namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.SetupModel
{
    using System.Collections.Generic;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "urn:schemas-rallaria-com:Setup")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.ComponentModel.TypeConverter(typeof(RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.DataModels.ExpandableObjectWithoutDisplayConverter))]
    public class ProductMix : UniqueNamedEntity
    {
        [System.Xml.Serialization.XmlElementAttribute("Carrier", Order = 0)]
        [System.ComponentModel.TypeConverter(typeof(RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.DataModels.ExpandableObjectWithoutDisplayConverter))]
        public virtual ProductMixComponent Carrier { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("Components", Order = 1)]
        [System.ComponentModel.TypeConverter(typeof(RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.DataModels.CollectionConverter<ProductMixComponent>))]
        public virtual List<ProductMixComponent> Components { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("SolutionRate", Order = 2)]
        [System.ComponentModel.TypeConverter(typeof(RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.DataModels.ExpandableObjectWithoutDisplayConverter))]
        public virtual VariableNumberRepresentation _SolutionRate { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("VersionDelimiter", Namespace = "urn:schemas-rallaria-com:SetupCore", Order = 3)]
        [System.ComponentModel.TypeConverter(typeof(RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.DataModels.CollectionConverter<string>))]
        public virtual List<string> VersionDelimiter { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("VersionsEnd", Namespace = "urn:schemas-rallaria-com:SetupCore", Order = 4)]
        public string VersionsEnd { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute("MaterialClassification")]
        [System.ComponentModel.TypeConverter(typeof(RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.DataModels.ExpandableObjectWithoutDisplayConverter))]
        public virtual MaterialClassification MaterialClassification { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool MaterialClassificationSpecified { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute("IsLocked")]
        public bool IsLocked { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool IsLockedSpecified { get; set; }

        [System.Xml.Serialization.XmlAnyAttributeAttribute()]
        [System.ComponentModel.TypeConverter(typeof(RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.DataModels.CollectionConverter<System.Xml.XmlAttribute>))]
        public virtual List<System.Xml.XmlAttribute> AnyAttr3 { get; set; }
    }
}
