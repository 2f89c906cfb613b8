using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Xml.Serialization;
using RallaRia.CommonDataFramework.Plugins.RCD.Models;
using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Spatial;
using RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.DataModels.RCD.Xpath;
using RallaRia.CommonDataFramework.Plugins.RCD.SpatialTools.ImportExport.RCD;
using RallaRia.CommonDataFramework.Plugins.RCD.SpatialTools.Interfaces;

namespace RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.DataModels.RCD.Displays.Common
{
   #pragma warning disable 1591

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="urn:schemas-rallaria-com:RCD:SpatialCatalog:Field")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class SpatialCatalogSpatialItemsPrescriptionLayer : SpatialItem, IPrescriptionLayer
    {
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string name;

        [System.Xml.Serialization.XmlElementAttribute("PrescriptionDataValue")]
        public SpatialCatalogSpatialItemsPrescriptionLayerPrescriptionDataValue _PrescriptionDataValue;

        readonly bool _usePrescriptionName = false;

        public SpatialCatalogSpatialItemsPrescriptionLayer()
        {
        }

        public SpatialCatalogSpatialItemsPrescriptionLayer(string cardPath, DisplayInfo displayInfo, Guid id, Guid hostId, 
                                                           Guid fieldId, IMBR mbr, bool usePrescriptionName)
            : base(cardPath, displayInfo, id, hostId, string.Empty, mbr)
        {
            FileName = CreateFileName(ID);
            
            FieldID = fieldId;

            _usePrescriptionName = usePrescriptionName;
        }

        #region IPrescriptionLayer

        [XmlIgnore]
        public string Name
        {
            get { return name; }
            set
            {
                ModelUtil.VerifyName(value);
                name = value;
            }
        }

        [XmlIgnore]
        public IPrescriptionData Data
        {
            get { return _PrescriptionDataValue; }
            set
            {
                ModelUtil.VerifyNotNull(value, "Data");
                _PrescriptionDataValue = SpatialCatalogSpatialItemsPrescriptionLayerPrescriptionDataValue.Create(value);
            }
        }

        [XmlIgnore]
        public ISpatialRasterLayer RasterLayer
        {
            get { return SpatialLayer as ISpatialRasterLayer; }
            set
            {
                ModelUtil.VerifyNotNull(value, "RasterLayer");
                SpatialLayer = value;
            }
        }

        #endregion

        #region ISpatialItem

        public override void ImportSpatialLayer()
        {
            string fileName = GetSpatialFilePath();

            if (!IsValidSpatialFile(fileName + DataFileExtension))
            {
                return;
            }

            DataPlaneDefinition dataPlane = new DataPlaneDefinitionInt32(((ISpatialDataPlane) Data).DataPlaneID);

            ISpatialRasterLayer layer = RCDSpatialLayerImporter.ImportRasterLayer(fileName, new DataPlaneDefinition[] { dataPlane });

            if (layer != null)
            {
                RasterLayer = layer;
            }

            ((ISpatialDataPlane) Data).SpatialValue = dataPlane.SpatialValue;
        }

        public override void ExportSpatialLayer()
        {
            string fileName = GetSpatialFilePath();

            if (!IsValidSpatialDir(fileName))
            {
                return;
            }

            DataPlaneDefinition[] dataPlanes = new DataPlaneDefinition[1];
            dataPlanes[0] = DataPlaneDefinition.CreateDataPlane(_PrescriptionDataValue.SpatialValue, _PrescriptionDataValue.DataPlaneID);

            RCDSpatialLayerExporter.ExportRasterLayer(fileName, RasterLayer, dataPlanes);
        }

        #endregion

        #region IReference

        public void SetReferences(IFieldExportStream stream)
        {
            base.SetReferences(stream as TargetStream);

            if (stream.FieldID != Guid.Empty)
            {
                FieldID = stream.FieldID;
            }

            if (_PrescriptionDataValue != null)
            {
                _PrescriptionDataValue.SetReferences();
            }
        }

        public override bool ValidateReferences(ICollection<string> errors)
        {
            base.ValidateReferences(errors);


            if (Data == null)
            {
                errors.Add(ModelUtil.FormValidationError(ID.ToString(), "IPrescriptionLayer",
                                         string.Format(Strings.ParamIsNullErrorFmt, "Data")));
            }

            if (RasterLayer == null)
            {
                errors.Add(ModelUtil.FormValidationError(ID.ToString(), "IPrescriptionLayer",
                                         string.Format(Strings.ParamIsNullErrorFmt, "RasterLayer")));
            }

            if (_PrescriptionDataValue == null)
            {
                errors.Add(ModelUtil.FormValidationError(ID.ToString(), "IPrescriptionLayer",
                         string.Format(Strings.ParamIsNullErrorFmt, "RasterLayer")));
            }
            else
            {
                _PrescriptionDataValue.ValidateReferences(errors);
            }

            return errors.Count == 0;
        }

        #endregion

        #region Internal Stuff

        internal static SpatialCatalogSpatialItemsPrescriptionLayer Create(IPrescriptionLayer layer)
        {
            if (!(layer is SpatialCatalogSpatialItemsPrescriptionLayer))
            {
                return ModelUtil.CreateShallowCopy<SpatialCatalogSpatialItemsPrescriptionLayer>(layer);
            }

            return (SpatialCatalogSpatialItemsPrescriptionLayer) ((SpatialCatalogSpatialItemsPrescriptionLayer) layer).MemberwiseClone();
        }

        private static string CreateFileName(Guid id)
        {
            return string.Format("Prescription{0}", ModelUtil.ConvertGuid(id, true));
        }
        #endregion

        protected override string GetSpatialFilePath()
        {
            if (_usePrescriptionName)
            {
                return System.IO.Path.Combine(CardPath, System.IO.Path.Combine(Name, FileName));
            }
            return GetFieldSpatialFilePath();
        }
    }

    #pragma warning restore 1591
}
