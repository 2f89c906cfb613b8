namespace RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.DataModels.RCD.Displays.Common
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "urn:schemas-rallaria-com:RCD:LogFile")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class InitialBlockTypeEquipmentConfigurationSectionRecordingStateElement
        : EquipmentElement
    {
    }
}
