namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.SetupModel
{
    using System.Collections.Generic;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "urn:schemas-rallaria-com:Setup")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.ComponentModel.TypeConverter(typeof(RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.DataModels.ExpandableObjectWithoutDisplayConverter))]
    public class WorkDefinition : UniqueNamedEntity
    {
        [System.Xml.Serialization.XmlElementAttribute("Guidance", Order = 0)]
        [System.ComponentModel.TypeConverter(typeof(RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.DataModels.ExpandableObjectWithoutDisplayConverter))]
        public virtual GuidanceUse Guidance { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("Flag", Order = 1)]
        [System.ComponentModel.TypeConverter(typeof(RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.DataModels.CollectionConverter<string>))]
        public virtual List<string> Flag { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("Operation", Order = 2)]
        [System.ComponentModel.TypeConverter(typeof(RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.DataModels.CollectionConverter<OperationSetup>))]
        public virtual List<OperationSetup> Operation { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("WorkAssignments", Order = 3)]
        [System.ComponentModel.TypeConverter(typeof(RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.DataModels.CollectionConverter<WorkAssignment>))]
        public virtual List<WorkAssignment> WorkAssignments { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("WorkLocation", Order = 4)]
        [System.ComponentModel.TypeConverter(typeof(RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.DataModels.ExpandableObjectWithoutDisplayConverter))]
        public virtual WorkLocation WorkLocation { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("VersionDelimiter", Namespace = "urn:schemas-rallaria-com:SetupCore", Order = 5)]
        [System.ComponentModel.TypeConverter(typeof(RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.DataModels.CollectionConverter<string>))]
        public virtual List<string> VersionDelimiter { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("VersionsEnd", Namespace = "urn:schemas-rallaria-com:SetupCore", Order = 6)]
        public string VersionsEnd { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute("Sequence")]
        public int Sequence { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute("Status")]
        [System.ComponentModel.TypeConverter(typeof(RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.DataModels.ExpandableObjectWithoutDisplayConverter))]
        public virtual JobStatus Status { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool StatusSpecified { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute("SettingsConfiguration")]
        public string SettingsConfiguration { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute("WorkDescription")]
        public string WorkDescription { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute("Instructions")]
        public string Instructions { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute("ExternalReferenceID")]
        public string ExternalReferenceID { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute("SeasonRef")]
        public string SeasonRef { get; set; }

        [System.Xml.Serialization.XmlAnyAttributeAttribute()]
        [System.ComponentModel.TypeConverter(typeof(RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.DataModels.CollectionConverter<System.Xml.XmlAttribute>))]
        public virtual List<System.Xml.XmlAttribute> AnyAttr3 { get; set; }
    }
}
