using System;
using System.Collections.Generic;
using System.Xml.Schema;
using System.Xml.Serialization;
using RallaRia.CommonDataFramework.Plugins.RCD.Models;
using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Spatial;

namespace RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.DataModels.RCD.Displays.Common
{
    /// <summary>
    /// This type of layer is used to facilitate the exchange of data from third party sources or to persist data the 
    /// end users generates while using the Office software.  The traditional Analysis styles of importing historic 
    /// maps like Soil, Terrain and Lidar is not supported, nor is future work to import prescriptions to the equipment 
    /// identified.
    /// The exchange of files to and from the system (ShapeFile, etc) will be instrumented by this type of layer.
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "urn:schemas-rallaria-com:RCD:SpatialCatalog:FieldImportExportWaterManagment")]
    [System.ComponentModel.DesignerCategory("code")]
    public class FlowDirectionDataType
        : SpatialItem
    {
        [XmlElement("HeadingColumn", Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public VariableRepresentationColumn _HeadingColumn;
        [XmlElement("MagnitudeColumn", Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public VariableRepresentationColumn _MagnitudeColumn;

        /// <remarks/>
        public FlowDirectionDataType()
        {
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="cardPath"></param>
        /// <param name="displayInfo"></param>
        /// <param name="id"></param>
        /// <param name="hostId"></param>
        /// <param name="mbr"></param>
        public FlowDirectionDataType(String cardPath, DisplayInfo displayInfo, Guid id, Guid hostId, RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Spatial.VariableRepresentationColumn headingCol, IMBR mbr)
            : base(cardPath, displayInfo, id, hostId, "TODO!!!", mbr)
        {
            this.HeadingColumn = headingCol;
        }

        /// <summary>
        /// Return a VariableRepresentationColumn object that represents the HeadingColumn CDF object
        /// </summary>
        [XmlIgnore]
        public RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Spatial.VariableRepresentationColumn HeadingColumn
        {
            get
            {
                return ModelUtil.CreateVariableCol(this._HeadingColumn);
            }
            set
            {
                ModelUtil.VerifyNotNull(value, "HeadingCol");
                ModelUtil.SetType(ref this._HeadingColumn, value);
            }
        }

        /// <summary>
        /// Return a VariableRepresentationColumn object that represents the MagnitudeColumn CDF object
        /// </summary>
        [XmlIgnore]
        public RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Spatial.VariableRepresentationColumn MagnitudeColumn
        {
            get
            {
                return ModelUtil.CreateVariableCol(this._MagnitudeColumn);
            }
            set
            {
                ModelUtil.SetType(ref this._MagnitudeColumn, value);
            }
        }

        #region IEntityProcessor

        /// <summary>
        /// Import the spatial layer
        /// </summary>
        public override void ImportSpatialLayer()
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Export the spatial layer
        /// </summary>
        public override void ExportSpatialLayer()
        {
            throw new NotSupportedException(); 
        }

        public override void SetReferences()
        {
            base.SetReferences();

            throw new NotSupportedException();
        }

        public override bool ValidateReferences(ICollection<string> errors)
        {
            if (!base.ValidateReferences(errors))
            {
                return false;
            }

            return true;
        }
        #endregion
    }
}
