namespace RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.DataModels.RCD.Displays.Common
{
    using System;
    using System.CodeDom.Compiler;
    using System.ComponentModel;
    using System.Xml.Serialization;
    using Models.RCD.Spatial;
    using SpatialTools.Interfaces;
    using SpatialTools.ImportExport.RCD;

    /// <remarks/>
    [GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [SerializableAttribute()]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(Namespace="urn:schemas-rallaria-com:RCD:SpatialCatalog:FieldImportExportWaterManagment")]
    [TypeConverter( typeof(ExpandableObjectWithoutDisplayConverter) )]
    [XmlInclude(typeof(DitchDataType))]
    [XmlInclude(typeof(DrainDesignType))]
    public abstract class ElevationDataType : 
            SpatialItem
    {
        /// <remarks/>
        [XmlElement("ElevationColumn", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public VariableRepresentationColumn _ElevationColumn;
        
        /// <remarks/>
        [XmlElement("SignalTypeColumn", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public DefinedTypeRepresentationColumn _SignalTypeColumn;

        protected ElevationDataType() {}
        protected ElevationDataType(
                           string cardPath, Models.DisplayInfo displayInfo, Guid id, Guid hostID ) : 
                base(cardPath, displayInfo, id, hostID) {}
    }
}
