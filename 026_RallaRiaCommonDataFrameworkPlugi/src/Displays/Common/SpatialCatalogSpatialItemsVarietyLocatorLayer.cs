namespace RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.DataModels.RCD.Displays.Common {

    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Runtime.CompilerServices;
    using System.Xml.Serialization;
    using RallaRia.CommonDataFramework.Plugins.RCD.Models;
    using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Spatial;
    using RallaRia.CommonDataFramework.Plugins.RCD.SpatialTools.Interfaces;
    using RallaRia.CommonDataFramework.Plugins.RCD.SpatialTools.ImportExport.RCD;

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "urn:schemas-rallaria-com:RCD:SpatialCatalog:Field")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.ComponentModel.TypeConverterAttribute(typeof(ExpandableObjectWithoutDisplayConverter))]
    public class SpatialCatalogSpatialItemsVarietyLocatorLayer : SpatialItem, IVarietyLocatorLayer {

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("VarietyDataValue")]
        public SpatialCatalogSpatialItemsVarietyLocatorLayerVarietyDataValue _VarietyDataValue;

        /// <summary>
        /// Initializes a new instance of the <see cref="SpatialCatalogSpatialItemsVarietyLocatorLayer" /> class.
        /// </summary>
        public SpatialCatalogSpatialItemsVarietyLocatorLayer()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="SpatialCatalogSpatialItemsVarietyLocatorLayer"/> class.
        /// </summary>
        /// <param name="cardPath">Card path</param>
        /// <param name="displayInfo">Display info</param>
        /// <param name="id">Entity ID</param>
        /// <param name="hostId">Host ID</param>
        /// <param name="mbr">MBR</param>
        public SpatialCatalogSpatialItemsVarietyLocatorLayer(string cardPath, DisplayInfo displayInfo, Guid id, Guid hostId, IMBR mbr)
            : base(cardPath, displayInfo, id, hostId, string.Empty, mbr)
        {
            FileName = CreateFileName("VarietyLocator");
        }

        /// <summary>
        /// Gets or sets the data.
        /// </summary>
        /// <value>
        /// The data.
        /// </value>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [TypeConverter(typeof(ExpandableObjectWithoutDisplayConverter))]
        public IVarietyData Data 
        {
            get
            {
                return _VarietyDataValue;
            }
            set
            {
                ModelUtil.VerifyNotNull(value, "VarietyData");
                _VarietyDataValue = SpatialCatalogSpatialItemsVarietyLocatorLayerVarietyDataValue.Create(value);
            }
        }

        /// <summary>
        /// Gets or sets the raster layer.
        /// </summary>
        /// <value>
        /// The raster layer.
        /// </value>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public ISpatialRasterLayer RasterLayer 
        {
            get
            {
                return SpatialLayer as ISpatialRasterLayer;
            }
            set
            {
                ModelUtil.VerifyNotNull(value, "RasterLayer");
                SpatialLayer = value;
            }
        }

        /// <summary>
        /// Imports the spatial layer.
        /// </summary>
        public override void ImportSpatialLayer()
        {
            string path = GetSpatialFilePath();
            if (!IsValidSpatialFile(path + DataFileExtension))
            {
                return;
            }

            DataPlaneDefinitionInt32 dataPlane = new DataPlaneDefinitionInt32(Data.DataPlaneID);
            DataPlaneDefinition[] dataPlanes = { dataPlane };

            RasterLayer = RCDSpatialLayerImporter.ImportRasterLayer(path, dataPlanes);

            Data.SpatialValue = dataPlane.SpatialValue;
        }

        /// <summary>
        /// Exports the spatial layer.
        /// </summary>
        public override void ExportSpatialLayer()
        {
            string path = GetSpatialFilePath();
            if (!IsValidSpatialDir(path))
            {
                return;
            }

            DataPlaneDefinition[] dataPlanes =
            {
                DataPlaneDefinition.CreateDataPlane(_VarietyDataValue.SpatialValue, _VarietyDataValue.DataPlaneID)
            };
            RCDSpatialLayerExporter.ExportRasterLayer(path, RasterLayer, dataPlanes);
        }

        /// <summary>
        /// Sets the references.
        /// </summary>
        /// <param name="stream">The stream.</param>
        public void SetReferences(IFieldExportStream stream)
        {
            base.SetReferences(stream as TargetStream);

            if (stream.FieldID != Guid.Empty)
            {
                FieldID = stream.FieldID;
            }

            if (_VarietyDataValue != null)
            {
                _VarietyDataValue.SetReferences();
            }
        }

        /// <summary>
        /// Validates the references.
        /// </summary>
        /// <param name="errors">The errors.</param>
        /// <returns></returns>
        public override bool ValidateReferences(ICollection<string> errors)
        {
            base.ValidateReferences(errors);

            if (Data == null)
            {
                errors.Add(ModelUtil.FormValidationError(ID.ToString(), "IVarietyLocatorLayer", string.Format(Strings.ParamIsNullErrorFmt, "Data")));
            }

            if (RasterLayer == null)
            {
                errors.Add(ModelUtil.FormValidationError(ID.ToString(), "IVarietyLocatorLayer", string.Format(Strings.ParamIsNullErrorFmt, "RasterLayer")));
            }

            if (_VarietyDataValue != null)
            {
                _VarietyDataValue.ValidateReferences(errors);
            }

            return errors.Count > 0;
        }

        /// <summary>
        /// Internal method to create the card
        /// </summary>
        /// <param name="layer">Item to create from</param>
        /// <returns>Created item</returns>
        internal static SpatialCatalogSpatialItemsVarietyLocatorLayer Create(IVarietyLocatorLayer layer)
        {
            if (!(layer is SpatialCatalogSpatialItemsVarietyLocatorLayer))
            {
                return ModelUtil.CreateShallowCopy<SpatialCatalogSpatialItemsVarietyLocatorLayer>(layer);
            }

            return (SpatialCatalogSpatialItemsVarietyLocatorLayer)((SpatialCatalogSpatialItemsVarietyLocatorLayer)layer).MemberwiseClone();
        }
    }
}
