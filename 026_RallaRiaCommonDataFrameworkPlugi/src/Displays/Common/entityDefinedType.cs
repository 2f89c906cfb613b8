namespace RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.DataModels.RCD.Displays.Common
{
/// <remarks/>
[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
[System.SerializableAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:schemas-rallaria-com:BasicTypes")]
[System.Xml.Serialization.XmlIncludeAttribute(typeof(EntityDefinedNamedType))]
[System.Xml.Serialization.XmlIncludeAttribute(typeof(EntityDefinedNamedStateType))]
public class EntityDefinedType : EntityVersionType {
    
    /// <remarks/>
    [System.Xml.Serialization.XmlAttributeAttribute()]
    public int id;
}
}
