using System;
using System.ComponentModel;

using System.IO;

using System.Collections;
using System.Collections.Generic;
using System.Diagnostics.Contracts;
using System.Linq;
using System.Xml.Serialization;

using RallaRia.CommonDataFramework.Plugins.RCD.Models;
using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD;
using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Spatial;
using RallaRia.CommonDataFramework.Plugins.RCD.SpatialTools;
using RallaRia.CommonDataFramework.Plugins.RCD.SpatialTools.ImportExport.RCD;
using RallaRia.CommonDataFramework.Plugins.RCD.SpatialTools.Interfaces;

namespace RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.DataModels.RCD.Displays.Common
{
   
   [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
   [System.SerializableAttribute()]
   [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:schemas-rallaria-com:RCD:SpatialCatalog:FieldImportExportWaterManagment")]
   [System.ComponentModel.DesignerCategoryAttribute("code")]
   [TypeConverter(typeof(ExpandableObjectWithoutDisplayConverter))]
   public class LeveeTrackType : SpatialItem, Models.RCD.Spatial.ILeveeTrack 
   {
      [System.Xml.Serialization.XmlElementAttribute("ReferencePoint", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
      public Point _ReferencePoint;

      [System.Xml.Serialization.XmlElementAttribute("TrackData", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
      public LeveeTrackTypeTrackData[] _TrackData;

      private ISpatialValueByteArray _slope;

      private List<Models.RCD.Spatial.ILeveeTrackData> _trackData = new List<Models.RCD.Spatial.ILeveeTrackData>();

      #region Construction

      /// <summary>
      /// Constructor
      /// </summary>
      public LeveeTrackType() {}

      /// <summary>
      /// Constructor
      /// </summary>
      public LeveeTrackType(string cardPath, DisplayInfo displayInfo, Guid id, Guid hostId, IMBR mbr)
         : base(cardPath, displayInfo, id, hostId,string.Empty, mbr )
      {
         FileName = CreateFileName("LeveeTrack");
      }
      #endregion

      #region Properties

      /// <summary>
      /// LeveeTrack shape layer
      /// </summary>
      [TypeConverter(typeof (ExpandableObjectWithoutDisplayConverter))]
      [XmlIgnore]
      public ISpatialShapeLayer ShapeLayer
      {
         get { return SpatialLayer as ISpatialShapeLayer; }

         set
         {
            ModelUtil.VerifyNotNull(value, "ShapeLayer");
            SpatialLayer = value;
         }
      }

      /// <summary>
      /// Represents the spatial value for the slope per shape.
      /// </summary>
      [TypeConverter(typeof(ExpandableObjectWithoutDisplayConverter))]
      [XmlIgnore]
      public ISpatialValueByteArray Slope
      {
         get { return _slope; }
         set { _slope = value; }
      }

      #region ILeveeTrack Impl
      /// <summary>
      /// Gets or sets the reference point.
      /// </summary>
      /// <value>
      /// The reference point.
      /// </value>
      [TypeConverter(typeof(ExpandableObjectWithoutDisplayConverter))]
      [XmlIgnore]
      public ISpatialPoint RefPoint
      {
         get { return _ReferencePoint; }
         set
         {
            ModelUtil.VerifyNotNull(value, "RefPoint");
            _ReferencePoint = Point.Create(value);
         }
      }

      /// <summary>
      /// Gets or sets the track data.
      /// </summary>
      /// <value>
      /// The track data.
      /// </value>
      [XmlIgnore]
      [TypeConverter(typeof(CollectionConverter<RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Spatial.ILeveeTrackData>))]
      public IList<Models.RCD.Spatial.ILeveeTrackData> TrackData
      {
         get { return _trackData; }
         set
         {
            ModelUtil.VerifyNotNull(value, "TrackData");
            SetTrackData(value);
         }
      }
      #endregion ILeveeTrack Impl

      #endregion

      #region ISpatialItem Members

      /// <summary>
      /// This will read the appropriate data from a shape file (.shp) and populate the appropriate internal spatial structure.
      /// </summary>
      public override void ImportSpatialLayer()
      {
         var filePath = GetSpatialFilePath();
         if (!IsValidSpatialFile(filePath + ShapeFileExtension))
            return;

         // Import the shape layer from file.
         ShapeLayer = RCDSpatialLayerImporter.ImportShapeLayer(filePath, null, SpatialShapeLayerType.Point, true, true, ref _slope);
      }

      public override System.IO.FileInfo[] GetAssociatedFiles()
      {
         return new[]{base.GetAssociatedFiles()[1]};
      }

      /// <summary>
      /// This will export the appropriate internal spatial structure into a format to be placed into a shape file (.shp), and then will write that data into a .shp file.
      /// </summary>
      public override void ExportSpatialLayer()
      {
         var filePath = GetSpatialFilePath();

         if (!IsValidSpatialDir(filePath))
            return;

         var exportSlopeLayer = Slope != null;

         // Export the shape layer to the supplied file (overwriting any existing file).
         RCDSpatialLayerExporter.ExportShapeLayer(filePath, ShapeLayer, null, SpatialShapeLayerType.Point, exportSlopeLayer, ref _slope);
      }
      #endregion ISpatialItem Members

      public new void SetReferences( ISurfaceWaterManagementStream stream )
      {
         base.SetReferences( stream as TargetStream );

         if ( stream.Field != null )
            this.FieldID = stream.Field.ID;
         this._trackData = ModelUtil.CreateList<Models.RCD.Spatial.ILeveeTrackData>( _TrackData );
      }

      #region Validation
      public override bool ValidateReferences(ICollection<string> errors)
      {
         if ( !base.ValidateReferences(errors) )
            return false;

         if ( FieldID == Guid.Empty )
         {
            errors.Add( ModelUtil.FormValidationError( ID.ToString(), "ILeveeTrack", "Missing field ID." ) );
            return false;
         }

         return true;
      }

      #endregion Validation

      internal void SetTrackData( IList<ILeveeTrackData> trackData )
      {
         ModelUtil.CopyToArray( ref this._TrackData, trackData, LeveeTrackTypeTrackData.Create );
         this._trackData = new List<ILeveeTrackData>( trackData );
      }

      /// <summary>
      /// Creates a copy of the supplied entity.
      /// </summary>
      /// <param name="entity">The entity to copy.</param>
      internal static LeveeTrackType Create(ILeveeTrack entity)
      {
         if (!(entity is LeveeTrackType))
            return ModelUtil.CreateShallowCopy<LeveeTrackType>(entity);

         return (LeveeTrackType)((LeveeTrackType)entity).MemberwiseClone();
      }
   }
}
