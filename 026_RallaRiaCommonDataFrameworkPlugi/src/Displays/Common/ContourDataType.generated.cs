#pragma warning disable 1591

namespace RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.DataModels.RCD.Displays.Common {
    using System.Collections.Generic;
    using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD;
    using RallaRia.CommonDataFramework.Plugins.RCD.SpatialTools.Interfaces;
    using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Spatial;
    using RallaRia.CommonDataFramework.Plugins.RCD.SpatialTools.ImportExport.RCD;
    
    
    /// <summary>
    ///<para xml:lang="en" business_use="field_data_border">RCD CONTOUR DATA TYPE DERIVED TYPE.&lt;br&gt;
    ///FOR INTERNAL USE ONLY</para>
    ///</summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:schemas-rallaria-com:RCD:SpatialCatalog:FieldImportExportWaterManagment")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.ComponentModel.TypeConverterAttribute(typeof(ExpandableObjectWithoutDisplayConverter))]
    public class ContourDataType : SpatialItem, IContourData {
        private ISpatialValueRepresentationNumber _elevationSpatialValue;
        [System.Xml.Serialization.XmlElementAttribute("ElevationColumn", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public VariableRepresentationColumn _ElevationColumn;
        public ContourDataType() {
        }
        public ContourDataType(string cardPath, RallaRia.CommonDataFramework.Plugins.RCD.Models.DisplayInfo displayInfo, System.Guid id, System.Guid hostId) : 
                base(cardPath, displayInfo, id, hostId) {
            FileName = CreateFileName("ContourData");;
        }
        /// <summary>
        ///<para xml:lang="en" business_use="field_data_border">Spatial layer for the contour data</para>
        ///<para business_use="field_data_border">Spatial layer for the contour data</para>
        ///</summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.ComponentModel.TypeConverterAttribute(typeof(ExpandableObjectWithoutDisplayConverter))]
        public ISpatialShapeLayer ShapeLayer {
            get {
                return this.SpatialLayer as ISpatialShapeLayer;
            }
            set {
                ModelUtil.VerifyNotNull(value, "ShapeLayer");
                this.SpatialLayer = value;
            }
        }
        /// <summary>
        ///<para xml:lang="en" business_use="field_data_border">Elevation column for the Spatial layer for the contour data.</para>
        ///<para business_use="field_data_border">Elevation column for the Spatial layer for the contour data.</para>
        ///</summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.ComponentModel.TypeConverterAttribute(typeof(ExpandableObjectWithoutDisplayConverter))]
        public RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Spatial.VariableRepresentationColumn ElevationColumn {
            get {
                return ModelUtil.CreateVariableCol(_ElevationColumn);
            }
            set {
                ModelUtil.VerifyNotNull(value, "ElevationColumn");
                ModelUtil.SetType(ref _ElevationColumn, value);
            }
        }
        /// <summary>
        ///<para xml:lang="en" business_use="field_data_border">Elevation values for the Spatial layer for the contour data.</para>
        ///<para business_use="field_data_border">Elevation values for the Spatial layer for the contour data.</para>
        ///</summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.ComponentModel.TypeConverterAttribute(typeof(ExpandableObjectWithoutDisplayConverter))]
        public ISpatialValueRepresentationNumber ElevationSpatialValue {
            get {
                return this._elevationSpatialValue;
            }
            set {
                this._elevationSpatialValue = value;
            }
        }
        /// <summary>Reads the spatial layer file that ExportSpatialLayer writes: the polygons with their elevation.</summary>
        public override void ImportSpatialLayer() {
            string fullFilePath = this.GetSpatialFilePath();
            if (!IsValidSpatialFile(fullFilePath + ShapeFileExtension)) {
                return;
            }
            ISpatialValueDouble notUsedAssumedValueMap = null;
            DataPlaneDefinitionVariableRepresentation elevationPlane = new DataPlaneDefinitionVariableRepresentation(ElevationColumn.ColumnId, ElevationColumn.SourceUnitOfMeasure, ElevationColumn.SourceUnitOfMeasure, ElevationColumn.VariableRepresentation);
            this.ShapeLayer = RCDSpatialLayerImporter.ImportShapeLayer(fullFilePath, new DataPlaneDefinition[] { elevationPlane }, SpatialShapeLayerType.Polygon, false, ref notUsedAssumedValueMap);
            ElevationSpatialValue = (ISpatialValueRepresentationNumber)elevationPlane.SpatialValue;
        }
        public override void ExportSpatialLayer() {
            string fullFilePath = this.GetSpatialFilePath();
            if (!IsValidSpatialDir(fullFilePath)) {
                return;
            }
            ISpatialValueDouble notUsedAssumedValueMap = null;
            List<DataPlaneDefinition> dataPlanes = new List<DataPlaneDefinition>();
            DataPlaneDefinitionVariableRepresentation elevationPlane = new DataPlaneDefinitionVariableRepresentation(ElevationColumn.ColumnId, ElevationColumn.SourceUnitOfMeasure, ElevationColumn.SourceUnitOfMeasure, ElevationColumn.VariableRepresentation) {
                    SpatialValue = ElevationSpatialValue
            };
            dataPlanes.Add(elevationPlane);
            RCDSpatialLayerExporter.ExportShapeLayer(fullFilePath, this.ShapeLayer, dataPlanes.ToArray(), SpatialShapeLayerType.Polygon, false, ref notUsedAssumedValueMap);
        }
        internal static ContourDataType Create(IContourData entity) {
            return entity is ContourDataType ? (ContourDataType)((ContourDataType)entity).MemberwiseClone() : ModelUtil.CreateShallowCopy<ContourDataType>(entity);
        }
        /// <summary>
        ///<para xml:lang="en">Links this instance to the field on the card.</para>
        ///</summary>
        public void SetReferences(ISurfaceWaterManagementStream stream) {
            base.SetReferences(stream as TargetStream);
            if(stream.Field!=null)
                FieldID = stream.Field.ID;
        }
        public override bool ValidateReferences(ICollection<string> errors) {
            if (!base.ValidateReferences(errors)) {
                return false;
            }
            if (this.FieldID == System.Guid.Empty) {
                errors.Add(ModelUtil.FormValidationError(this.ID.ToString(), "IContourData", "Missing field ID."));
                return false;
            }
            if (this.ElevationSpatialValue == null) {
                errors.Add(ModelUtil.FormValidationError(this.ID.ToString(), "IContourData" , string.Format(Strings.ParamIsNullErrorFmt, "ElevationSpatialValue")));
                return false;
            }
            if (this.ShapeLayer == null) {
                errors.Add(ModelUtil.FormValidationError(this.ID.ToString(), "IContourData" , string.Format(Strings.ParamIsNullErrorFmt, "ShapeLayer")));
                return false;
            }
            return true;
        }
    }
}
#pragma warning restore 1591
