namespace RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.DataModels.RCD.Displays.Common
{
    using System;
    using System.CodeDom.Compiler;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.IO;
    using System.Xml.Serialization;
    using Models.RCD.Spatial;
    using SpatialTools.Interfaces;
    using SpatialTools.ImportExport.RCD;
    /// <remarks/>
    [GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [SerializableAttribute()]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(Namespace="urn:schemas-rallaria-com:RCD:SpatialCatalog:FieldImportExportWaterManagment")]
    [TypeConverter(typeof(ExpandableObjectWithoutDisplayConverter))]
    public class DrainageMapDataType :
        SpatialItem, IDrainageMap
    {
        private ISpatialValueByteArray _slope;
    
        public DrainageMapDataType() { }
    
        public DrainageMapDataType( string cardPath, Models.DisplayInfo displayInfo, Guid id, Guid hostId ) : 
                base( cardPath, displayInfo, id, hostId )
        {
            FileName = CreateFileName( "DrainageMap" );
        }
        
        #region IDrainageMap Members
        /// <remarks/>
        [XmlIgnore()]
        [TypeConverter(typeof(ExpandableObjectWithoutDisplayConverter))]
        public ISpatialShapeLayer ShapeLayer
        {
            get
            {
                return SpatialLayer as ISpatialShapeLayer;
            }

            set
            {
                ModelUtil.VerifyNotNull( value, "ShapeLayer" );

                SpatialLayer = value;
            }
        }

        /// <remarks/>
        [XmlIgnore()]
        [TypeConverter( typeof( ExpandableObjectWithoutDisplayConverter ) )]
        public ISpatialValueByteArray Slope
        {
            get { return _slope; }
            set { _slope = value; }
        }
        #endregion

        #region SpatialItemType overloads
        public override void ImportSpatialLayer()
        {
            string layerPath = GetSpatialFilePath();

            if( IsValidSpatialFile( layerPath + ShapeFileExtension ) )
            {
                ShapeLayer =
                    RCDSpatialLayerImporter.ImportShapeLayer(
                        layerPath,
                        null,
                        SpatialTools.Interfaces.SpatialShapeLayerType.DrainageMap,
                        true,
                        true, 
                        ref _slope );
            }
        }

        public override void ExportSpatialLayer()
        {
            string layerPath = GetSpatialFilePath();
            if( !IsValidSpatialDir( layerPath ) )
            {
                return;
            }

            RCDSpatialLayerExporter.ExportShapeLayer(
                layerPath,           // spatial path for output files           
                ShapeLayer,          // Value shape layer from which to deconstruct the file
                null,                // No data planes to export
                SpatialTools.Interfaces.SpatialShapeLayerType.DrainageMap,       
                false,
                ref _slope );  
        }

        // Overloaded to return only the .prj.
        public override FileInfo[] GetAssociatedFiles()
        {
            return new FileInfo[]
            {
                base.GetAssociatedFiles()[ 1 ] // .prj file.
            };
        }

        #endregion

        #region EntityBase Overloads

        /// <summary>
        /// Populate cached references used during calls to ValidateReferences().
        /// </summary>
        /// <param name="stream">A Surface Water Management Stream</param>
        public void SetReferences( ISurfaceWaterManagementStream stream )
        {
            base.SetReferences( stream as TargetStream);

            if( ( stream as Models.RCD.IFieldEntity ).Field != null )
            {
                FieldID = ( ( stream as Models.RCD.IFieldEntity ).Field ).ID;
            }
        }
        
        /// <summary>
        /// Validates properties and any cached references.
        /// </summary>
        /// <param name="errors">Collection to add errors to.</param>
        /// <returns>True if valid</returns>
        public override bool ValidateReferences( ICollection<string> errors )
        {
            if (!base.ValidateReferences(errors))
            {
                return false;
            }

            // Make sure parent ID exists
            if (FieldID == Guid.Empty)
            {
                errors.Add(ModelUtil.FormValidationError(ID.ToString(), "IDrainageMap", "Missing field ID."));
                return false;
            }

            // Check ShapeLayer for NULL
            if (ShapeLayer == null)
            {
                errors.Add(ModelUtil.FormValidationError(ID.ToString(), "IDrainageMap", String.Format(Strings.ParamIsNullErrorFmt, "ShapeLayer")));
                return false;
            }
            return true;
        }

        #endregion 

        internal static DrainageMapDataType Create(IDrainageMap entity)
        {
            return (entity is DrainageMapDataType)
                ? (DrainageMapDataType)((DrainageMapDataType)entity).MemberwiseClone()
                : ModelUtil.CreateShallowCopy<DrainageMapDataType>(entity);
        }
    }
}
