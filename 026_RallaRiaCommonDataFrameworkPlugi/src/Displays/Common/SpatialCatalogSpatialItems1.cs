using System.ComponentModel;

namespace RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.DataModels.RCD.Displays.Common
{
   #pragma warning disable 1591

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="urn:schemas-rallaria-com:RCD:SpatialCatalog:Field")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class SpatialCatalogSpatialItems1
    {
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string eridFieldRef;
        
        [System.Xml.Serialization.XmlElementAttribute("PrescriptionLayer")]
        public SpatialCatalogSpatialItemsPrescriptionLayer[] _PrescriptionLayer;
        
        [System.Xml.Serialization.XmlElementAttribute("VarietyLocatorLayer")]
        public SpatialCatalogSpatialItemsVarietyLocatorLayer _VarietyLocatorLayer;
        
        [System.Xml.Serialization.XmlElementAttribute("ReferenceLayer")]
        public SpatialCatalogSpatialItemsReferenceLayer[] _ReferenceLayer;
    }
}
