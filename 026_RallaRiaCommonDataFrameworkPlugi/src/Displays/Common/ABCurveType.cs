using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Xml.Serialization;
using RallaRia.CommonDataFramework.Plugins.RCD.Models;
using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD;
using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Spatial;
using RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.DataModels.RCD.Displays.Common;
using RallaRia.CommonDataFramework.Plugins.RCD.SpatialTools.ImportExport.RCD;
using RallaRia.CommonDataFramework.Plugins.RCD.SpatialTools.Interfaces;
using RallaRia.Representation.RepresentationSystem;
namespace RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.DataModels.RCD.Displays.Common {
    /// <remarks/>
    [GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [XmlType(Namespace = "urn:schemas-rallaria-com:RCD:SpatialCatalog:Base")]
    [DesignerCategoryAttribute("code")]
    [TypeConverterAttribute(typeof(ExpandableObjectWithoutDisplayConverter))]
    [SerializableAttribute()]
    public class ABCurveType : SpatialItem, IABCurve {
        
        /// <remarks/>
        [XmlElement("APoint")]
        public Point _APoint;
        
        /// <remarks/>
        [XmlElement("BPoint")]
        public Point _BPoint;
        
        /// <remarks/>
        public VariableRepresentationValueType vrHeading;
        
        /// <remarks/>
        [XmlElement("TramLineAttributes")]
        public TramLineAttributeType _TramLineAttributes;
        
        /// <remarks/>
        [XmlAttributeAttribute()]
        public string name;
        
        /// <remarks/>
        [XmlAttributeAttribute()]
        public ulong numberOfSegments;
        
        /// <remarks/>
        [XmlIgnoreAttribute()]
        public bool numberOfSegmentsSpecified;
        
        /// <remarks/>
        public VariableRepresentationValueType vrEastShiftComponent;
        
        
        /// <remarks/>
        public VariableRepresentationValueType vrNorthShiftComponent;
        
        const int HeadingRepTag = 73;
        const int EastShiftComponentRepTag = 127;
        const int NorthShiftComponentRepTag = 128;
        

        private ISpatialValueDouble _slope; 
        private ITramLineAttribute _tramLineAttributes;

        
        public ABCurveType()
        {
        }

        public ABCurveType(string cardPath, DisplayInfo displayInfo, Guid id, Guid hostId, IMBR mbr)
            : base(cardPath, displayInfo, id, hostId, string.Empty, mbr)
        {
            FileName = CreateFileName("ABCurve");
        }

        [XmlIgnore]
        public long NumberOfSegments
        {
            get
            {
                return numberOfSegmentsSpecified ? (long)numberOfSegments : -1;
            }

            set
            {
                // The model allows unsigned.
                if (value < 0)
                {
                    throw new ArgumentOutOfRangeException("value");
                }

                numberOfSegments = (ulong)value;
                numberOfSegmentsSpecified = true;
            }
        }

        [XmlIgnore]
        public string Name
        {
            get
            {
                return name;
            }
            set
            {
                ModelUtil.VerifyName(value);
                name = value;
            }
        }

        [XmlIgnore]
        [TypeConverterAttribute(typeof(ExpandableObjectWithoutDisplayConverter))]
        public VariableNumber Heading
        {
            get 
            {
                return ModelUtil.CreateVariableNum(vrHeading);
            }

            set
            {                
                ModelUtil.VerifyNotNull(value, "Heading");
                ModelUtil.VerifyRepresentation(value, ABCurveType.HeadingRepTag, "Heading");
                ModelUtil.SetType(ref vrHeading, value);
            }
        }

        [XmlIgnore]
       [TypeConverterAttribute(typeof(ExpandableObjectWithoutDisplayConverter))]
        public VariableNumber EastShiftComponent
        {
            get 
            {
                return ModelUtil.CreateVariableNum(vrEastShiftComponent);
            }

            set
            {                
                ModelUtil.VerifyNotNull(value, "EastShiftComponent");
                ModelUtil.VerifyRepresentation(value, ABCurveType.EastShiftComponentRepTag, "EastShiftComponent");
                ModelUtil.SetType(ref vrEastShiftComponent, value);
            }
        }

        [XmlIgnore]
        [TypeConverterAttribute(typeof(ExpandableObjectWithoutDisplayConverter))]
        public VariableNumber NorthShiftComponent
        {
            get
            {
                return ModelUtil.CreateVariableNum(vrNorthShiftComponent);
            }

            set
            {
                ModelUtil.VerifyNotNull(value, "NorthShiftComponent");
                ModelUtil.VerifyRepresentation(value, ABCurveType.NorthShiftComponentRepTag, "NorthShiftComponent");
                ModelUtil.SetType(ref vrNorthShiftComponent, value);
            }
        }

        [XmlIgnore]
        [TypeConverterAttribute(typeof(ExpandableObjectWithoutDisplayConverter))]
        public ISpatialPoint APoint
        {
            get
            {
                return _APoint;
            }

            set
            {
                ModelUtil.VerifyNotNull(value, "APoint");
                _APoint = Point.Create(value);
            }
        }

        [XmlIgnore]
        [TypeConverterAttribute(typeof(ExpandableObjectWithoutDisplayConverter))]
        public ISpatialPoint BPoint
        {
            get
            {
                return _BPoint;
            }

            set
            {
                ModelUtil.VerifyNotNull(value, "BPoint");
                _BPoint = Point.Create(value);
            }
        }

        [XmlIgnore]
        [TypeConverterAttribute(typeof(ExpandableObjectWithoutDisplayConverter))]
        public ISpatialShapeLayer ShapeLayer
        {
            get
            {
                return SpatialLayer as ISpatialShapeLayer;
            }

            set
            {
                ModelUtil.VerifyNotNull(value, "ShapeLayer");
                SpatialLayer = value;
            }
        }

        [XmlIgnore]
        [TypeConverterAttribute(typeof(ExpandableObjectWithoutDisplayConverter))]
        public ISpatialValueDouble Slope
        {
            get
            {
                return _slope;
            }

            set
            {
                _slope = value;
            }
        }

        [XmlIgnore]
        [TypeConverterAttribute(typeof(ExpandableObjectWithoutDisplayConverter))]
        public ITramLineAttribute TramLineAttribute
        {
            get
            {
                return _tramLineAttributes;
            }

            set
            {
                ModelUtil.VerifyNotNull(value, "TramLineAttribte");
                _tramLineAttributes = value;
            }
        }

        public override void ImportSpatialLayer()
        {
            string filePath = GetSpatialFilePath();
            if (IsValidSpatialFile(filePath + ShapeFileExtension))
            {
                ShapeLayer = RCDSpatialLayerImporter.ImportShapeLayer(filePath, null, SpatialShapeLayerType.IS_POINT, true, ref _slope, true);
            }
        }

        public override void ExportSpatialLayer()
        {
            string filePath = GetSpatialFilePath();
            if (IsValidSpatialDir(filePath))
            {
                RCDSpatialLayerExporter.ExportShapeAsPoints(filePath, ShapeLayer, ref _slope, true);
            }
        }

        public void SetReferences(IFieldABCurveStream stream)
        {
            base.SetReferences(stream as TargetStream);
            SetPointReferences();
            ClearNamespaces();
            SetFieldId(stream);
        }

        public void SetReferences(IGlobalABCurveStream stream)
        {
            base.SetReferences(stream as TargetStream);
            SetPointReferences();
            ClearNamespaces();
        }

        public override bool ValidateReferences(ICollection<string> errors)
        {
            base.ValidateReferences(errors);
            ValidatePointReferences(errors);

            if (FieldIdIsSet && FieldID == Guid.Empty)
            {
                errors.Add(ModelUtil.FormValidationError(ID.ToString(), "IABCurve", "Missing field ID."));
            }

            if (vrEastShiftComponent == null)
            {
                errors.Add(ModelUtil.FormValidationError("IABCurve", string.Format(Strings.ParamIsNullErrorFmt, "EastShiftComponent")));
            }

            if (vrNorthShiftComponent == null)
            {
                errors.Add(ModelUtil.FormValidationError("IABCurve", string.Format(Strings.ParamIsNullErrorFmt, "NorthShiftComponent")));
            }

            if (vrHeading == null)
            {
                errors.Add(ModelUtil.FormValidationError("IABCurve", string.Format(Strings.ParamIsNullErrorFmt, "Heading")));
            }

            if (ShapeLayer == null)
            {
                errors.Add(ModelUtil.FormValidationError(ID.ToString(), "IABCurve", string.Format(Strings.ParamIsNullErrorFmt, "ShapeLayer")));
            }

            if (!ModelUtil.RepresentationMatches(EastShiftComponent, EastShiftComponentRepTag))
            {
                errors.Add(ModelUtil.FormValidationError("IABCurve.EastShiftComponent",
                    string.Format(Strings.InvalidRepDomainIdErrorFmt, ModelUtil.GetRepDomainId(EastShiftComponent), ModelUtil.GetRepDomainId(EastShiftComponentRepTag))));
            }

            if (!ModelUtil.RepresentationMatches(NorthShiftComponent, NorthShiftComponentRepTag))
            {
                errors.Add(ModelUtil.FormValidationError("IABCurve.NorthShiftComponent",
                    string.Format(Strings.InvalidRepDomainIdErrorFmt, ModelUtil.GetRepDomainId(NorthShiftComponent), ModelUtil.GetRepDomainId(NorthShiftComponentRepTag))));
            }

            if (!ModelUtil.RepresentationMatches(Heading, HeadingRepTag))
            {
                errors.Add(ModelUtil.FormValidationError("IABCurve.Heading",
                    string.Format(Strings.InvalidRepDomainIdErrorFmt, ModelUtil.GetRepDomainId(Heading), ModelUtil.GetRepDomainId(HeadingRepTag))));
            }

            return errors.Count == 0;
        }

        public override FileInfo[] GetAssociatedFiles()
        {
            FileInfo[] baseAssociatedFiles = base.GetAssociatedFiles();
            return new FileInfo[] { baseAssociatedFiles[1] };
        }

        internal static ABCurveType Create(IABCurve entity)
        {
            return entity is ABCurveType ? (ABCurveType)((ABCurveType)entity).MemberwiseClone() : ModelUtil.CreateShallowCopy<ABCurveType>(entity);
        }

        private void SetFieldId(IFieldEntity stream)
        {
            if (stream.Field != null)
            {
                FieldID = stream.Field.ID;
            }
        }

        private void SetPointReferences()
        {
            if (_APoint != null)
            {
                _APoint.SetReferences();
            }

            if (_BPoint != null)
            {
                _BPoint.SetReferences();
            }

            if (_TramLineAttributes != null)
            {
                _tramLineAttributes = _TramLineAttributes;
            }
        }

        private void ValidatePointReferences(ICollection<string> errors)
        {
            if (_APoint != null)
            {
                _APoint.ValidateReferences(errors);
            }

            if (_BPoint != null)
            {
                _BPoint.ValidateReferences(errors);
            }

        }

        private void ClearNamespaces()
        {
            ModelUtil.ClearNamespace(vrEastShiftComponent);
            ModelUtil.ClearNamespace(vrNorthShiftComponent);
            ModelUtil.ClearNamespace(vrHeading);
        }
    }
}
