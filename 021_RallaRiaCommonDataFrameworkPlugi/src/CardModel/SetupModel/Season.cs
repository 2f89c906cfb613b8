namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.SetupModel
{
    using System.Collections.Generic;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "urn:schemas-rallaria-com:Setup")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.ComponentModel.TypeConverter(typeof(RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.DataModels.ExpandableObjectWithoutDisplayConverter))]
    public class Season : UniqueNamedEntity
    {
        [System.Xml.Serialization.XmlElementAttribute("VersionDelimiter", Namespace = "urn:schemas-rallaria-com:SetupCore", Order = 0)]
        [System.ComponentModel.TypeConverter(typeof(RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.DataModels.CollectionConverter<string>))]
        public virtual List<string> VersionDelimiter { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("VersionsEnd", Namespace = "urn:schemas-rallaria-com:SetupCore", Order = 1)]
        public string VersionsEnd { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute("StartDate")]
        public System.DateTime StartDate { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute("EndDate")]
        public System.DateTime EndDate { get; set; }

        [System.Xml.Serialization.XmlAnyAttributeAttribute()]
        [System.ComponentModel.TypeConverter(typeof(RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.DataModels.CollectionConverter<System.Xml.XmlAttribute>))]
        public virtual List<System.Xml.XmlAttribute> AnyAttr3 { get; set; }
    }
}
