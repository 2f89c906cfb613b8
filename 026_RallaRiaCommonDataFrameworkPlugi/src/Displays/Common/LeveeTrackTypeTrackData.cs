using RallaRia.CommonDataFramework.Plugins.RCD.Models;
using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Setup;
using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Spatial;
using RallaRia.CommonDataFramework.Plugins.RCD.SpatialTools;
using RallaRia.CommonDataFramework.Plugins.RCD.SpatialTools.Interfaces;
using RallaRia.Representation.RepresentationSystem;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Xml.Serialization;

namespace RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.DataModels.RCD.Displays.Common
{
   /// <remarks/>
   [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
   [System.SerializableAttribute()]
   [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace="urn:schemas-rallaria-com:RCD:SpatialCatalog:FieldImportExportWaterManagment")]
   [System.ComponentModel.DesignerCategoryAttribute("code")]
   [TypeConverter(typeof(ExpandableObjectWithoutDisplayConverter))]
   public class LeveeTrackTypeTrackData : EntityReplicationNamedType, ILeveeTrackData
   {
      private ISpatialValueDouble _slope;

      private ISpatialShapeLayer _shapeLayer;

      /// <remarks/>
      [XmlElement("APoint", Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
      public Point _APoint;

      /// <remarks/>
      [XmlElement("BPoint", Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
      public Point _BPoint;

      /// <remarks/>
      [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
      public DefinedTypeRepresentationValue dtSignalType;

      /// <remarks/>
      [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
      public VariableRepresentationValueType vrEastShiftComponent;

      /// <remarks/>
      [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
      public VariableRepresentationValueType vrNorthShiftComponent;

      /// <remarks/>
      [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
      public VariableRepresentationValueType vrHeading;

      /// <remarks/>
      [XmlElement("MBR", Namespace = "urn:schemas-rallaria-com:SpatialTypes")]
      public MBRType _MBR;

      /// <remarks/>
      [XmlAttribute]
      public ulong numberOfSegments;

      /// <remarks/>
      [XmlIgnore]
      public bool numberOfSegmentsSpecified;

      #region Constructor

      public LeveeTrackTypeTrackData()
      {
      }

      public LeveeTrackTypeTrackData(Guid id, Guid hostID) : base(id, hostID)
      {
      }

      #endregion

      #region ILevelTrackData Implementation

      /// <summary>
      /// Gets or sets the number of segments. 
      /// </summary>
      [XmlIgnore]
      public long NumberOfSegments
      {
         // Follow pattern of C# sample code Nullable(T) property implementation 
         // http://msdn.microsoft.com/en-us/library/4a93a65y.aspx
         get { return numberOfSegmentsSpecified ? (long)numberOfSegments : -1; }

         set
         {
            if (value < 0)
            {
               throw new ArgumentOutOfRangeException("value");
            }

            numberOfSegments = (ulong)value;
            numberOfSegmentsSpecified = true;
         }
      }

      [TypeConverter(typeof(ExpandableObjectWithoutDisplayConverter))]
      [XmlIgnore]
      public IMBR MBR
      {
         get { return _MBR; }
         set
         {
            ModelUtil.VerifyNotNull(value, "MBR");
            _MBR = MBRType.Create(value);
         }
      }

      [TypeConverter(typeof(ExpandableObjectWithoutDisplayConverter))]
      [XmlIgnore]
      public ISpatialPoint APoint
      {
         get { return _APoint; }
         set
         {
            ModelUtil.VerifyNotNull(value, "APoint");
            _APoint = Point.Create(value);
         }
      }

      [TypeConverter(typeof(ExpandableObjectWithoutDisplayConverter))]
      [XmlIgnore]
      public ISpatialPoint BPoint
      {
         get { return _BPoint; }
         set
         {
            ModelUtil.VerifyNotNull(value, "BPoint");
            _BPoint = Point.Create(value);
         }
      }

      [TypeConverter(typeof(ExpandableObjectWithoutDisplayConverter))]
      [XmlIgnore]
      public DefinedTypeValue SignalType
      {
         get { return ModelUtil.CreateDefinedTypeVal(dtSignalType); }
         set { ModelUtil.SetType(ref dtSignalType, value); }
      }

      private const int HeadingRepTag = 73;

      [TypeConverter(typeof(ExpandableObjectWithoutDisplayConverter))]
      [XmlIgnore]
      public VariableNumber Heading
      {
         get { return ModelUtil.CreateVariableNum(vrHeading); }
         set
         {
            ModelUtil.VerifyNotNull(value, "Heading");
            ModelUtil.VerifyRepresentation(value, HeadingRepTag, "Heading");
            ModelUtil.SetType(ref vrHeading, value);
         }
      }

      private const int EastShiftComponentRepTag = 127;

      [TypeConverter(typeof(ExpandableObjectWithoutDisplayConverter))]
      [XmlIgnore]
      public VariableNumber EastShiftComponent
      {
         get { return ModelUtil.CreateVariableNum(vrEastShiftComponent); }
         set
         {
            ModelUtil.VerifyNotNull(value, "EastShiftComponent");
            ModelUtil.VerifyRepresentation(value, EastShiftComponentRepTag, "EastShiftComponent");
            ModelUtil.SetType(ref vrEastShiftComponent, value);
         }
      }

      private const int NorthShiftComponentRepTag = 128;

      [TypeConverter(typeof(ExpandableObjectWithoutDisplayConverter))]
      [XmlIgnore]
      public VariableNumber NorthShiftComponent
      {
         get { return ModelUtil.CreateVariableNum(vrNorthShiftComponent); }
         set
         {
            ModelUtil.VerifyNotNull(value, "NorthShiftComponent");
            ModelUtil.VerifyRepresentation(value, NorthShiftComponentRepTag, "NorthShiftComponent");
            ModelUtil.SetType(ref vrNorthShiftComponent, value);
         }
      }

      [TypeConverter(typeof(ExpandableObjectWithoutDisplayConverter))]
      [XmlIgnore]
      public ISpatialShapeLayer ShapeLayer
      {
         get { return _shapeLayer; }
         set
         {
            ModelUtil.VerifyNotNull(value, "ShapeLayer");
            _shapeLayer = value;
         }
      }

      [TypeConverter(typeof(ExpandableObjectWithoutDisplayConverter))]
      [XmlIgnore]
      public ISpatialValueDouble Slope
      {
         get { return _slope; }
         set { _slope = value; }
      }

      #endregion

      #region ILeveeTrackData Implementation

      public void ImportSpatialLayer()
      {
         throw new NotSupportedException();
      }

      public void ExportSpatialLayer()
      {
         throw new NotSupportedException();
      }

      #endregion

      public override bool ValidateReferences(ICollection<string> errors)
      {
         base.ValidateReferences(errors);

         if (vrEastShiftComponent == null)
         {
            errors.Add(ModelUtil.FormValidationError("ILeveeTrackData",
                                                       String.Format(Strings.ParamIsNullErrorFmt, "EastShiftComponent")));
         }

         if (vrNorthShiftComponent == null)
         {
            errors.Add(ModelUtil.FormValidationError("ILeveeTrackData",
                                                       String.Format(Strings.ParamIsNullErrorFmt, "NorthShiftComponent")));
         }
         if (vrHeading == null)
         {
            errors.Add(ModelUtil.FormValidationError("ILeveeTrackData",
               String.Format(Strings.ParamIsNullErrorFmt, "Heading")));
         }

         if (!ModelUtil.RepresentationMatches(EastShiftComponent, EastShiftComponentRepTag))
         {
            errors.Add(ModelUtil.FormValidationError("ILeveeTrackData.EastShiftComponent",
                                                       String.Format(Strings.InvalidRepDomainIdErrorFmt,
                                                                     ModelUtil.GetRepDomainId(EastShiftComponent),
                                                                     ModelUtil.GetRepDomainId(EastShiftComponentRepTag))));
         }

         if (!ModelUtil.RepresentationMatches(NorthShiftComponent, NorthShiftComponentRepTag))
         {
            errors.Add(ModelUtil.FormValidationError("ILeveeTrackData.NorthShiftComponent",
                                                       String.Format(Strings.InvalidRepDomainIdErrorFmt,
                                                                     ModelUtil.GetRepDomainId(NorthShiftComponent),
                                                                     ModelUtil.GetRepDomainId(NorthShiftComponentRepTag))));
         }

         if (!ModelUtil.RepresentationMatches(Heading, HeadingRepTag))
         {
            errors.Add(ModelUtil.FormValidationError("ILeveeTrackData.Heading",
                                 String.Format(Strings.InvalidRepDomainIdErrorFmt,
                                               ModelUtil.GetRepDomainId(Heading),
                                               ModelUtil.GetRepDomainId(HeadingRepTag))));
         }

         return errors.Count == 0;
      }

      internal static LeveeTrackTypeTrackData Create(ILeveeTrackData entity)
      {
         var obj = entity as LeveeTrackTypeTrackData;
         return (obj == null) ? ModelUtil.CreateShallowCopy<LeveeTrackTypeTrackData>(entity) : (LeveeTrackTypeTrackData)obj.MemberwiseClone();
      }
   }
}
