using System;
using System.IO;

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
using RallaRia.Representation.RepresentationSystem;
using RallaRia.Representation.UnitSystem;

namespace RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.DataModels.RCD.Displays.Common
{
   using System;
   using System.ComponentModel;
   using System.Xml.Serialization;
   
   
   [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
   [System.SerializableAttribute()]
   [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:schemas-rallaria-com:RCD:SpatialCatalog:FieldImportExportWaterManagment")]
   [System.ComponentModel.DesignerCategoryAttribute("code")]
   [TypeConverter(typeof(ExpandableObjectWithoutDisplayConverter))]
	public class SurveyDataType : SpatialItem, ISurveyData
   {
      private ISpatialValueByte _elevationQualityValue;

      [System.Xml.Serialization.XmlElementAttribute("ElevationQualityValueColumn", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
      public SurveyDataTypeElevationQualityValueColumn _ElevationQualityValueColumn;

      private ISpatialValueByte _elevationQualitySpatialValue;
      private ISpatialValueRepresentationNumber _elevationSpatialValue;

      #region Construction

      /// <summary>
	   /// Constructor
	   /// </summary>
      public SurveyDataType() {}

      /// <summary>
	   /// Constructor
	   /// </summary>
      public SurveyDataType(string cardPath, DisplayInfo displayInfo, Guid id, Guid hostId)
         : base(cardPath, displayInfo, id, hostId)
      {
         FileName = CreateFileName("SurveyData"); 
      }

      #endregion

      #region Properties

      /// <summary>
      /// SurveyData shape layer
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
      /// The elevation quality column id.
      /// </summary>
      [XmlIgnore]
      public string ElevationQualityValueColumnName
      {
         get
         {
            return (_ElevationQualityValueColumn == null) ? string.Empty : _ElevationQualityValueColumn.columnID;
         }

         set
         {
            ModelUtil.VerifyNotNull(value, "ElevationQualityColumnID");
            if (_ElevationQualityValueColumn == null) { _ElevationQualityValueColumn = new SurveyDataTypeElevationQualityValueColumn(); }
            _ElevationQualityValueColumn.columnID = value;
         }
      }

      /// <summary>
      /// The elevation quality value.
      /// </summary>
      [XmlIgnore]
      public ISpatialValueByte ElevationQualitySpatialValue
      {
         get { return _elevationQualityValue; }
         set { _elevationQualityValue = value; }
      }

      /// <summary>
      /// Represents the spatial value for the elevation (in meters).
      /// </summary>
      [TypeConverter(typeof(ExpandableObjectWithoutDisplayConverter))]
      [XmlIgnore]
      public ISpatialValueRepresentationNumber ElevationSpatialValue
      {
         get { return _elevationSpatialValue; }
         set { _elevationSpatialValue = value; }
      }
      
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

         // Specify data plane(s) for the shapeId value
         var dataPlaneDefinitions = new List<DataPlaneDefinition>
         {
            new DataPlaneDefinitionByte(ElevationQualityValueColumnName)
         };

         ISpatialValueByteArray metaData = null;
         // Import the shape layer from file.
         var tempShapeLayer = RCDSpatialLayerImporter.ImportShapeLayer(filePath, dataPlaneDefinitions.ToArray(), SpatialShapeLayerType.Point, false, true, ref metaData);

         // Cast the imported data plane value to its concrete type.
         var importedDataPlaneValue = (ISpatialValueByte)dataPlaneDefinitions[0].SpatialValue;
         
         ShapeLayer = new DefPointShapeLayer(((DefLineShapeLayer)tempShapeLayer).SourceUnitOfMeasure, ((DefLineShapeLayer)tempShapeLayer).SourceUnitOfMeasure);
         _elevationQualityValue = ((DefPointShapeLayer)ShapeLayer).AddSpatialValueByte();
         var elevationColumnRepresentation = new Models.RCD.Spatial.VariableRepresentationColumn("Elevation", "m", "vrElevation");
         _elevationSpatialValue = ((DefPointShapeLayer)ShapeLayer).AddSpatialValueRepresentationNumber(elevationColumnRepresentation.VariableRepresentation, elevationColumnRepresentation.SourceUnitOfMeasure, elevationColumnRepresentation.SourceUnitOfMeasure);

         tempShapeLayer.ResetShapeCursor();
         while (tempShapeLayer.MoveToNextShape())
         {
            var readShape = tempShapeLayer.CurrentShape;
            readShape.ResetPartCursor();

            var memoryStream = new MemoryStream(metaData.Value);
            var binaryReader = new BinaryReader(memoryStream);

            while (readShape.MoveToNextPart())
            {
               var readShapePart = readShape.CurrentPart;
               readShapePart.ResetPointCursor();

               while (readShapePart.MoveToNextPoint())
               {
                  ShapeLayer.NewShape().NewPart().NewPoint().SetXY(readShapePart.CurrentPoint.X.SourceValue, readShapePart.CurrentPoint.Y.SourceValue);
                  _elevationSpatialValue.Value = new VariableNumber(elevationColumnRepresentation.VariableRepresentation, elevationColumnRepresentation.SourceUnitOfMeasure, binaryReader.ReadSingle());
                  _elevationQualityValue.Value = importedDataPlaneValue.Value;
               }
            }
         }
      }

      /// <summary>
      /// This will export the appropriate internal spatial structure into a format to be placed into a shape file (.shp), and then will write that data into a .shp file.
      /// </summary>
      public override void ExportSpatialLayer()
      {
         var filePath = GetSpatialFilePath();

         if (!IsValidSpatialDir(filePath))
            return;

         // Group points with the same elevation quality.
         var surveyPoints = GroupSurveyPointsByQuality();

         // Using the grouped survey points convert them back into the RCD Structure (i.e.: multi-part shape lines with meta data for repeated values).
         ISpatialValueByte elevationQuality;
         ISpatialValueByteArray elevation;
         var shapeLayer = CreateInternalSpatialStructure(out elevationQuality, out elevation, surveyPoints);

         ICollection<DataPlaneDefinition> dataPlaneDefinitions = new List<DataPlaneDefinition>();
         dataPlaneDefinitions.Add(new DataPlaneDefinitionByte(ElevationQualityValueColumnName) { SpatialValue = elevationQuality});

         // Export the shape layer to the supplied file (overwriting any existing file).
         RCDSpatialLayerExporter.ExportShapeLayer(filePath, shapeLayer, dataPlaneDefinitions.ToArray(), SpatialShapeLayerType.Point, true, ref elevation);
      }
   #endregion

      public new void SetReferences( ISurfaceWaterManagementStream stream )
      {
         base.SetReferences( stream as TargetStream );

         if ( stream.Field != null )
            this.FieldID = stream.Field.ID;
      }

      #region Validation

      public override bool ValidateReferences(ICollection<string> errors)
      {
         base.ValidateReferences(errors);
         if ( FieldID == Guid.Empty )
            errors.Add(ModelUtil.FormValidationError(ID.ToString(), "ISurveyData", "Missing field ID."));
         if (ShapeLayer == null)
            errors.Add(ModelUtil.FormValidationError(ID.ToString(), "ISurveyData", string.Format(Strings.ParamIsNullErrorFmt, "ShapeLayer")));

         return errors.Count == 0;
      }
      #endregion Validation

      /// <summary>
      /// Creates a copy of the supplied entity.
      /// </summary>
      /// <param name="entity">The entity to copy.</param>
      internal static SurveyDataType Create(ISurveyData entity)
      {
         if (!(entity is SurveyDataType))
            return ModelUtil.CreateShallowCopy<SurveyDataType>(entity);

         return (SurveyDataType)((SurveyDataType)entity).MemberwiseClone();
      }

      private struct SurveyPoint
      {
         public readonly double X;
         public readonly double Y;
         public readonly double Z;

         public SurveyPoint(double x, double y, double z)
         {
            X = x;
            Y = y;
            Z = z;
         }
      }

      private Dictionary<byte, List<SurveyPoint>> GroupSurveyPointsByQuality()
      {
         var surveyPoints = new Dictionary<byte, List<SurveyPoint>>(0);

         ShapeLayer.ResetShapeCursor();
         var targetUnit = UnitSystemManager.Instance.UnitOfMeasures["m"];
         while (ShapeLayer.MoveToNextShape())
         {
            var shape = ShapeLayer.CurrentShape;
            shape.ResetPartCursor();
            while (shape.MoveToNextPart())
            {
               var part = shape.CurrentPart;
               part.ResetPointCursor();
               while (part.MoveToNextPoint())
               {
                  var shapeId = _elevationQualityValue != null ? _elevationQualityValue.Value : (byte)254;
                  List<SurveyPoint> surveyPointList;
                  surveyPoints.TryGetValue(shapeId, out surveyPointList);
                  if (surveyPointList == null)
                  {
                     surveyPointList = new List<SurveyPoint>();
                     surveyPoints.Add(shapeId, surveyPointList);
                  }

                  if (_elevationSpatialValue != null)
                  {
                     var z = _elevationSpatialValue.Value;
                     z.SetTarget(targetUnit);
                     surveyPointList.Add(new SurveyPoint(part.CurrentPoint.X.SourceValue, part.CurrentPoint.Y.SourceValue, z.TargetValue));
                  }
               }
            }
         }

         return surveyPoints;
      }

      /// <summary>
      /// This takes data from grouped SurveyPointss and creates a properly formatted internal spatial structure.
      /// </summary>
      private DefLineShapeLayer CreateInternalSpatialStructure(out ISpatialValueByte dataQuality, out ISpatialValueByteArray elevation, Dictionary<byte, List<SurveyPoint>> surveyPoints)
      {
         var shapeLayer = new DefLineShapeLayer(ShapeLayer.TargetUnitOfMeasure, ShapeLayer.TargetUnitOfMeasure);
         elevation = shapeLayer.AddSpatialvalueByteArray();
         dataQuality = shapeLayer.AddSpatialValueByte();

         foreach (var surveyPoint in surveyPoints)
         {
            var points = surveyPoint.Value;
            var memoryStream = new MemoryStream(points.Count * 4);
            var binaryWriter = new BinaryWriter(memoryStream);
            var part = shapeLayer.NewShape().NewPart();
            foreach (var point in points)
            {
               part.NewPoint().SetXY(point.X, point.Y);
               binaryWriter.Write((float)point.Z);
            }
            var bytes = new byte[memoryStream.Length];
            Array.Copy(memoryStream.GetBuffer(), bytes, memoryStream.Length);
            binaryWriter.Close();
            dataQuality.Value = surveyPoint.Key;
            elevation.Value = bytes;
         }

         return shapeLayer;
      }
   }
   
   [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
   [System.SerializableAttribute()]
   [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="urn:schemas-rallaria-com:RCD:SpatialCatalog:FieldImportExportWaterManagment")]
   [System.ComponentModel.DesignerCategoryAttribute("code")]
   public class SurveyDataTypeElevationQualityValueColumn {
      
      [System.Xml.Serialization.XmlAttributeAttribute()]
      public string columnID;
   }
   
   [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
   [System.SerializableAttribute()]
   [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:schemas-rallaria-com:Representation")]
   [System.ComponentModel.DesignerCategoryAttribute("code")]
   public class VariableRepresentationColumn {
      
      [System.Xml.Serialization.XmlAttributeAttribute()]
      public string columnID;
      
      [System.Xml.Serialization.XmlAttributeAttribute()]
      public string sourceUOM;
      
      [System.Xml.Serialization.XmlAttributeAttribute()]
      public string variableRepresentation;
   }
   
   [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
   [System.SerializableAttribute()]
   [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:schemas-rallaria-com:Representation")]
   [System.ComponentModel.DesignerCategoryAttribute("code")]
   public class DefinedTypeRepresentationColumn {
      
      [System.Xml.Serialization.XmlAttributeAttribute()]
      public string columnID;
      
      [System.Xml.Serialization.XmlAttributeAttribute()]
      public string definedTypeRepresentation;
   }
}
