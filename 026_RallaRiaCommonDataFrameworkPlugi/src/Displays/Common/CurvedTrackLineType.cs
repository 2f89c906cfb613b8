using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using RallaRia.CommonDataFramework.Plugins.RCD.Core;
using RallaRia.CommonDataFramework.Plugins.RCD.Models;
using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD;
using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Spatial;
using RallaRia.CommonDataFramework.Plugins.RCD.SpatialTools;
using RallaRia.CommonDataFramework.Plugins.RCD.SpatialTools.ImportExport.RCD;
using RallaRia.CommonDataFramework.Plugins.RCD.SpatialTools.Interfaces;
using RallaRia.Representation.RepresentationSystem;
using System.Xml.Serialization;

namespace RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.DataModels.RCD.Displays.Common
{
    [Serializable]
    [TypeConverter(typeof(ExpandableObjectWithoutDisplayConverter))]
    [System.CodeDom.Compiler.GeneratedCode("xsd", "2.0.50727.3038")]
    [DesignerCategory("code")]
    [XmlType(Namespace = "urn:schemas-rallaria-com:RCD:SpatialCatalog:Base")]
    public class CurvedTrackLineType : SpatialItem, ICurvedTrackLine
    {
        private const int LatRepTag = 0x4c;
        private const int LonRepTag = 0x4d;
        private const int EastShiftComponentRepTag = 0x7f;
        private const int NorthShiftComponentRepTag = 0x80;
        private ISpatialValueDouble _slope;
        private string _name;

        public VariableRepresentationValueType vrEastShiftComponent;
        public VariableRepresentationValueType vrNorthShiftComponent;
        public VariableRepresentationValueType vrReferenceLatitude;
        public VariableRepresentationValueType vrReferenceLongitude;

        [XmlAttribute]
        public string name;

        public CurvedTrackLineType()
        {
        }
        public CurvedTrackLineType(string cardPath, DisplayInfo displayInfo, Guid id, Guid hostId, string name)
            : base(cardPath, displayInfo, id, hostId)
        {
           _name = name;
           this.FileName = CreateFileName("CurveTrack");
        }
        [TypeConverter(typeof(ExpandableObjectWithoutDisplayConverter))]
        [XmlIgnore]
        public ISpatialPoint RefPoint
        {
            get
            {
                if ((this.vrReferenceLatitude != null) && (this.vrReferenceLongitude != null))
                {
                    return new Point(ModelUtil.CreateVariableNum(this.vrReferenceLongitude), ModelUtil.CreateVariableNum(this.vrReferenceLatitude));
                }
                return null;
            }
            set
            {
                ModelUtil.VerifyNotNull(value, "RefPoint");
                ModelUtil.VerifyRepresentation(value.Longitude, 0x4d, "RefPoint.Longitude");
                ModelUtil.VerifyRepresentation(value.Latitude, 0x4c, "RefPoint.Latitude");
                ModelUtil.SetType(ref this.vrReferenceLongitude, value.Longitude);
                ModelUtil.SetType(ref this.vrReferenceLatitude, value.Latitude);
               
            }
        }

        [TypeConverter(typeof(ExpandableObjectWithoutDisplayConverter))]
        [XmlIgnore]
        public VariableNumber EastShiftComponent
        {
            get
            {
                return ModelUtil.CreateVariableNum(this.vrEastShiftComponent);
            }
            set
            {
                ModelUtil.VerifyNotNull(value, "EastShiftComponent");
                ModelUtil.VerifyRepresentation(value, 0x7f, "EastShiftComponent");
                ModelUtil.SetType(ref this.vrEastShiftComponent, value);
            }
        }

        [TypeConverter(typeof(ExpandableObjectWithoutDisplayConverter))]
        [XmlIgnore]
         public VariableNumber NorthShiftComponent
        {
            get
            {
                return ModelUtil.CreateVariableNum(this.vrNorthShiftComponent);
            }
            set
            {
                ModelUtil.VerifyNotNull(value, "NorthShiftComponent");
                ModelUtil.VerifyRepresentation(value, 0x80, "NorthShiftComponent");
                ModelUtil.SetType(ref this.vrNorthShiftComponent, value);
            }
        }

        [TypeConverter(typeof(ExpandableObjectWithoutDisplayConverter))]
        [XmlIgnore]
        public ISpatialShapeLayer ShapeLayer
        {
            get
            {
                return (this.SpatialLayer as ISpatialShapeLayer);
            }
            set
            {
                ModelUtil.VerifyNotNull(value, "ShapeLayer");
                this.SpatialLayer = value;
            }
        }

        [TypeConverter(typeof(ExpandableObjectWithoutDisplayConverter))]
        [XmlIgnore]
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
        public string Name
        {
            get
            {
                return _name;
            }
            set
            {
                _name = value;
            }
        }

        internal static CurvedTrackLineType Create(ICurvedTrackLine entity)
        {
            if (entity as CurvedTrackLineType != null)
            {
                return (CurvedTrackLineType)(((CurvedTrackLineType)entity).MemberwiseClone());
            }
            return ModelUtil.CreateShallowCopy<CurvedTrackLineType>(entity);
        }

        public override void ImportSpatialLayer()
        {
            string shpPath = GetSpatialFilePath();
            if (IsValidSpatialFile(shpPath+ShapeFileExtension))
            {
                this.ShapeLayer = RCDSpatialLayerImporter.ImportShapeLayer(shpPath, (DataPlaneDefinition[])null, SpatialShapeLayerType.CurveTrackLine, true, ref _slope);
            }
        }

        public override void ExportSpatialLayer()
        {
            String spatialFilePath = GetSpatialFilePath();
            if (!IsValidSpatialDir(spatialFilePath))
            {
                return;
            }
            RCDSpatialLayerExporter.ExportShapeAsPoints(spatialFilePath, this.ShapeLayer, ref _slope);
        }

        public override FileInfo[] GetAssociatedFiles()
        {
            return new FileInfo[] { base.GetAssociatedFiles()[1] };//0=shapeFile(.shp), 1=prj file (.prj) 
        }

        public void SetReferences(IFieldImportExportStream stream)
        {
            base.SetReferences(stream as TargetStream);
                       
            if (name != null)
            {
                _name = name;
            }
            SetFieldId(stream);
            ClearNamespaces();
        }

        public void SetReferences(IGlobalStream stream)
        {
            if (name != null)
            {
                _name = name;
            }
            base.SetReferences(stream as TargetStream);                    
            this.ClearNamespaces();
        }

        public override bool ValidateReferences(ICollection<string> errors)
        {
            base.ValidateReferences(errors);

            if (this.FieldIdIsSet && (this.FieldID == Guid.Empty))
            {
                errors.Add(ModelUtil.FormValidationError(this.ID.ToString(), "ICurvedTrackLine", "Missing field ID."));
            }
            if (this.vrEastShiftComponent == null)
            {
                errors.Add(ModelUtil.FormValidationError("ICurvedTrackLine", string.Format(Strings.ParamIsNullErrorFmt, "EastShiftComponent")));
            }
            if (this.vrNorthShiftComponent == null)
            {
                errors.Add(ModelUtil.FormValidationError("ICurvedTrackLine", string.Format(Strings.ParamIsNullErrorFmt, "NorthShiftComponent")));
            }
            if (this.vrReferenceLatitude == null)
            {
                errors.Add(ModelUtil.FormValidationError("ICurvedTrackLine", string.Format(Strings.ParamIsNullErrorFmt, "RefPoint.Latitude")));
            }
            if (this.vrReferenceLongitude == null)
            {
                errors.Add(ModelUtil.FormValidationError("ICurvedTrackLine", string.Format(Strings.ParamIsNullErrorFmt, "RefPoint.Longitude")));
            }
            if (this.ShapeLayer == null)
            {
                errors.Add(ModelUtil.FormValidationError(this.ID.ToString(), "ICurvedTrackLine", string.Format(Strings.ParamIsNullErrorFmt, "ShapeLayer")));
            }
            if (!ModelUtil.RepresentationMatches(this.EastShiftComponent, 0x7f))
            {
                errors.Add(ModelUtil.FormValidationError("ICurvedTrackLine.EastShiftComponent", string.Format(Strings.InvalidRepDomainIdErrorFmt, ModelUtil.GetRepDomainId(this.EastShiftComponent), ModelUtil.GetRepDomainId(0x7f))));
            }
            if (!ModelUtil.RepresentationMatches(this.NorthShiftComponent, 0x80))
            {
                errors.Add(ModelUtil.FormValidationError("ICurvedTrackLine.NorthShiftComponent", string.Format(Strings.InvalidRepDomainIdErrorFmt, ModelUtil.GetRepDomainId(this.NorthShiftComponent), ModelUtil.GetRepDomainId(0x80))));
            }
            if ((this.RefPoint != null) && !ModelUtil.RepresentationMatches(this.RefPoint.Latitude, 0x4c))
            {
                errors.Add(ModelUtil.FormValidationError("ICurvedTrackLine.RefPoint.Latitude", string.Format(Strings.InvalidRepDomainIdErrorFmt, ModelUtil.GetRepDomainId(this.RefPoint.Latitude), ModelUtil.GetRepDomainId(0x4c))));
            }
            if ((this.RefPoint != null) && !ModelUtil.RepresentationMatches(this.RefPoint.Longitude, 0x4d))
            {
                errors.Add(ModelUtil.FormValidationError("ICurvedTrackLine.RefPoint.Longitude", string.Format(Strings.InvalidRepDomainIdErrorFmt, ModelUtil.GetRepDomainId(this.RefPoint.Longitude), ModelUtil.GetRepDomainId(0x4d))));
            }

            return (errors.Count == 0);
        }

        private void ClearNamespaces()
        {

            ModelUtil.ClearNamespace(this.vrEastShiftComponent);
            ModelUtil.ClearNamespace(this.vrNorthShiftComponent);
            ModelUtil.ClearNamespace(this.vrReferenceLatitude);
            ModelUtil.ClearNamespace(this.vrReferenceLongitude);
        }

        private void SetFieldId(IFieldEntity stream)
        {
            if (stream.Field != null)
            {
                FieldID = stream.Field.ID;
            }
        }
    }
}
