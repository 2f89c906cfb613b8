namespace RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.DataModels.RCD.Displays.Common {
    using System.Xml.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="urn:schemas-rallaria-com:RCD:SpatialCatalog:FieldImportExportWaterManagment")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class SpatialCatalogSpatialItems3 {
        
        [System.Xml.Serialization.XmlElementAttribute("DitchTracks", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public DitchTrackType _DitchTracks;
        
        [System.Xml.Serialization.XmlElementAttribute("LeveeTracks", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public LeveeTrackType _LeveeTracks;
        
        [System.Xml.Serialization.XmlElementAttribute("DrainDesign", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public DrainDesignType[] _DrainDesign;
        
        [System.Xml.Serialization.XmlElementAttribute("ContourData", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public ContourDataType _ContourData;
        
        [System.Xml.Serialization.XmlElementAttribute("BestFitLevee", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public ContourDataType _BestFitLevee;
        
        [System.Xml.Serialization.XmlElementAttribute("DitchData", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public DitchDataType[] _DitchData;
        
        [System.Xml.Serialization.XmlElementAttribute("SurveyData", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public SurveyDataType _SurveyData;
        
        [System.Xml.Serialization.XmlElementAttribute("BenchmarkElevation", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public BenchmarkDataType[] _BenchmarkElevation;
        
        [System.Xml.Serialization.XmlElementAttribute("DrainageMap", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public DrainageMapDataType _DrainageMap;
        
        [System.Xml.Serialization.XmlElementAttribute("DepressionMap", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public DepressionMapDataType _DepressionMap;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string eridFieldRef;
    }
}
