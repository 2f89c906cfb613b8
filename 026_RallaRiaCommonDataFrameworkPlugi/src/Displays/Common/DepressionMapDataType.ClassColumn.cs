namespace RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.DataModels.RCD.Displays.Common
{
    using System.Xml.Serialization;

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, 
        Namespace = "urn:schemas-rallaria-com:RCD:SpatialCatalog:FieldImportExportWaterManagment")]
    public class DepressionMapDataTypeClassColumn
    {
        /// <remarks/>
        [XmlAttributeAttribute()]
        public string columnID;
    }
}
