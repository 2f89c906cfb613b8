// Written for 026 (xsd.exe's classes for these log-file elements are missing): the references that a
// recorded operation and its task measurements hold (meters, lots, module, equipment type).
namespace RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.DataModels.RCD.Displays.Common
{
    using System.ComponentModel;
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [DesignerCategory("code")]
    [XmlType(AnonymousType = true, Namespace = "urn:schemas-rallaria-com:RCD:LogFile")]
    public class RecordedOperationTypeMeterRef
    {
        [XmlAttribute]
        public int idRef;
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [DesignerCategory("code")]
    [XmlType(AnonymousType = true, Namespace = "urn:schemas-rallaria-com:RCD:LogFile")]
    public class RecordedOperationTypePrescriptionUseMeterRef
    {
        [XmlAttribute]
        public int idRef;
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [DesignerCategory("code")]
    [XmlType(AnonymousType = true, Namespace = "urn:schemas-rallaria-com:RCD:LogFile")]
    public class InitialBlockTypeLogTaskRegionTaskMeasurementsMeterRef
    {
        [XmlAttribute]
        public int idRef;
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [DesignerCategory("code")]
    [XmlType(AnonymousType = true, Namespace = "urn:schemas-rallaria-com:RCD:LogFile")]
    public class RecordedOperationTypeEquipmentTypeRef
    {
        [XmlAttribute]
        public int idRef;
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [DesignerCategory("code")]
    [XmlType(AnonymousType = true, Namespace = "urn:schemas-rallaria-com:RCD:LogFile")]
    public class RecordedOperationTypeLot
    {
        [XmlAttribute]
        public string lotNumber;
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [DesignerCategory("code")]
    [XmlType(AnonymousType = true, Namespace = "urn:schemas-rallaria-com:RCD:LogFile")]
    public class RecordedOperationTypeModule
    {
        [XmlAttribute]
        public string moduleID;
    }
}
