using System;
using System.IO;
using System.Collections.Generic;
using System.ComponentModel;
using System.Xml.Serialization;
using RallaRia.CommonDataFramework.Plugins.RCD.Core;
using RallaRia.CommonDataFramework.Plugins.RCD.Core.Util;
using RallaRia.CommonDataFramework.Plugins.RCD.Models;
using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Enums;
using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Spatial;
using RallaRia.CommonDataFramework.Plugins.RCD.SpatialTools.Interfaces;
using RallaRia.Representation.RepresentationSystem;

namespace RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.DataModels.RCD.Displays.Common
{
    [Serializable]
    [XmlInclude(typeof(DepressionMapDataType))]
    [XmlInclude(typeof(DrainageMapDataType))]
    [XmlInclude(typeof(SurveyDataType))]
    [XmlInclude(typeof(ElevationDataType))]
    [XmlInclude(typeof(DitchDataType))]
    [XmlInclude(typeof(DrainDesignType))]
    [XmlInclude(typeof(FlowDirectionDataType))]
    [XmlInclude(typeof(ContourDataType))]
    [XmlInclude(typeof(LeveeTrackType))]
    [XmlInclude(typeof(DitchTrackType))]
    [XmlInclude(typeof(ABCurveType))]
    [XmlInclude(typeof(CurvedTrackLineType))]
    [System.CodeDom.Compiler.GeneratedCode("xsd", "2.0.50727.3038")]
    [DesignerCategory("code")]
    [XmlType(Namespace = "urn:schemas-rallaria-com:SpatialTypes")]
    public abstract class SpatialItem : EntityReplicationType, ISpatialItem
    {
        [XmlElement("MBR")]
        public MBRType _MBR;

        public DefinedTypeRepresentationValue dtSignalType;

        [XmlAttribute]
        public SpatialItemSpatialGeometryType spatialGeometryType;

        [XmlAttribute]
        public string fileName;

        public const string DataFileExtension = ".fdData";
        public const string ShapeFileExtension = ".fdShape";

        private const int SignalTypeRepTag = 1028;

        private string _cardPath;
        private DisplayInfo _displayInfo;
        private Guid _fieldId;

        private ISpatialLayer _layer;

        public abstract void ImportSpatialLayer();
        public abstract void ExportSpatialLayer();

        protected SpatialItem()
        {
        }

        protected SpatialItem(
            string cardPath,
            DisplayInfo displayInfo,
            Guid id,
            Guid hostId)
            : base(id, hostId)
        {
            _cardPath = cardPath;
            _displayInfo = displayInfo;
        }

        protected SpatialItem(
            string cardPath,
            DisplayInfo displayInfo,
            Guid id,
            Guid hostId,
            string name,
            IMBR mbr) :
            this(cardPath, displayInfo, id, hostId)
        {
            fileName = name;
            MBR = mbr;
        }

        #region Properties

        [XmlIgnore]
        public GeometryType GeometryType
        {
            get { return GetGeometryType(spatialGeometryType); }

            set { spatialGeometryType = GetGeometryType(value); }
        }

        [XmlIgnore]
        public string FileName
        {
            get { return fileName; }
            set
            {
                ModelUtil.VerifyNotNull(value, "FileName");
                string illegalChar;
                bool hasIllegalChar = ModelUtil.ContainsIllegalFileNameChar(
                    value,
                    out illegalChar);
                if (hasIllegalChar)
                {
                    throw new ArgumentException(
                        String.Format(Strings.IllegalCharErrorFmt, illegalChar));
                }
                fileName = value;
            }
        }

        [XmlIgnore]
        public DefinedTypeValue SignalType
        {
            get { return ModelUtil.CreateDefinedTypeVal(dtSignalType); }

            set
            {
                ModelUtil.VerifyRepresentation(value, SignalTypeRepTag, "SignalType");
                ModelUtil.SetType(ref dtSignalType, value);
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
        public ISpatialLayer SpatialLayer
        {
            get { return _layer; }
            set { _layer = value; }
        }

        [XmlIgnore]
        public Guid FieldID
        {
            get { return _fieldId; }
            set { _fieldId = value; }
        }

        [Browsable(false)]
        [XmlIgnore]
        internal bool FieldIdIsSet
        {
            get { return FieldID != Guid.Empty; }
        }

        #endregion Properties

        #region Validation Methods

        public virtual void SetReferences(TargetStream stream)
        {
            base.SetReferences();
            _cardPath = stream.CardPath;
            _displayInfo = stream.CurrentDisplayInfo;
            if (_MBR != null)
            {
                _MBR.SetReferences();
            }
            ModelUtil.ClearNamespace(dtSignalType);
        }

        #endregion Validation Methods

        public override bool ValidateReferences(ICollection<String> errors)
        {
            if (!base.ValidateReferences(errors))
            {
                return false;
            }

            if (_cardPath == null)
            {
                errors.Add(ModelUtil.FormValidationError(ID.ToString(),
                    "ISpatialItem",
                    "Missing card path."));
                return false;
            }

            if (_MBR != null && !_MBR.ValidateReferences(errors))
            {
                return false;
            }

            if (SignalType != null &&
                !ModelUtil.RepresentationMatches(SignalType, SignalTypeRepTag))
            {
                errors.Add(ModelUtil.FormValidationError(ID.ToString(),
                    "ISpatialItem.SignalType",
                    String.Format(Strings.InvalidRepDomainIdErrorFmt,
                        ModelUtil.GetRepDomainId(SignalType), ModelUtil.GetRepDomainId(SignalTypeRepTag))));
                return false;
            }

            return true;
        }

        #region ISpatialItem

        public virtual void Copy(string cardPath, bool overwrite)
        {
            string originalSpatialFilePath = GetSpatialFilePath();
            string originalSpatialFileDir = Path.GetDirectoryName(originalSpatialFilePath);
            string originalDataFileName =
                String.Format("{0}{1}", originalSpatialFilePath, DataFileExtension);
            string originalShapeFileName =
                String.Format("{0}{1}", originalSpatialFilePath, ShapeFileExtension);

            string newSpatialFilePath = cardPath;
            string subdirectory = "";
            if (originalSpatialFileDir != null &&
                originalSpatialFileDir.Length > CardPath.Length)
            {
                subdirectory = originalSpatialFileDir.Substring(CardPath.Length,
                    originalSpatialFileDir.Length - CardPath.Length);
            }
            if (!newSpatialFilePath.EndsWith(Path.DirectorySeparatorChar.ToString()))
            {
                newSpatialFilePath += Path.DirectorySeparatorChar;
            }
            if (!String.IsNullOrEmpty(subdirectory))
            {
                newSpatialFilePath += subdirectory + Path.DirectorySeparatorChar;
            }
            if (!FileSystem.Current.DirectoryExists(newSpatialFilePath))
            {
                FileSystem.Current.CreateDirectory(newSpatialFilePath);
            }

            string newDataFileName = String.Format("{0}{1}",
                Path.Combine(newSpatialFilePath, fileName), DataFileExtension);
            string newShapeFileName = String.Format("{0}{1}",
                Path.Combine(newSpatialFilePath, fileName), ShapeFileExtension);

            if (FileSystem.Current.FileExists(originalDataFileName))
            {
                FileSystem.Current.CopyFile(originalDataFileName, newDataFileName, overwrite);
            }
            if (FileSystem.Current.FileExists(originalShapeFileName))
            {
                FileSystem.Current.CopyFile(originalShapeFileName, newShapeFileName, overwrite);
            }
        }

        public virtual void Delete()
        {
            foreach (string spatialFormatFilePath in GetSpatialFilePaths())
            {
                FileUtil.DeleteIfExists(spatialFormatFilePath);
            }
        }

        public virtual FileInfo[] GetAssociatedFiles()
        {
            List<FileInfo> ret = new List<FileInfo>();

            foreach (string path in GetSpatialFilePaths())
            {
                ret.Add(new FileInfo(path));
            }

            return ret.ToArray();
        }

        #endregion ISpatialItem

        protected string CardPath
        {
            get { return _cardPath; }
        }

        protected DisplayInfo DisplayInfo
        {
            get { return _displayInfo; }
        }

        protected virtual string GetSpatialFilePath()
        {
            if (!FieldIdIsSet)
            {
                return GetNonFieldSpatialFilePath();
            }

            return GetFieldSpatialFilePath();
        }

        protected string GetFieldSpatialFilePath()
        {
            string fieldDir = ModelUtil.GetFieldDir(CardPath, DisplayInfo, FieldID);
            return Path.Combine(fieldDir, FileName);
        }

        protected string GetNonFieldSpatialFilePath()
        {
            return Path.Combine(CardPath, FileName);
        }

        protected string[] GetSpatialFilePaths()
        {
            string path = GetSpatialFilePath();
            string dataFileName = path + DataFileExtension;
            string shapeFileName = path + ShapeFileExtension;
            return new string[] { dataFileName, shapeFileName };
        }

        protected string CreateFileName(string name)
        {
            return String.Format("{0}{1}", name, ModelUtil.ConvertGuid(ID, true));
        }

        protected string CreateFieldFileName(string name)
        {
            return ModelUtil.MakeValidFileName(String.Format("{0}{1}", name,
                ModelUtil.ConvertGuid(_fieldId, true)));
        }

        protected static bool IsValidSpatialFile(string filePath)
        {
            FileInfo fi = new FileInfo(filePath);
            return fi.Exists && fi.Length > 0;
        }

        protected bool IsValidSpatialDir()
        {
            return IsValidSpatialDir(GetSpatialFilePath());
        }

        protected static bool IsValidSpatialDir(string spatialFilePath)
        {
            string dirName = Path.GetDirectoryName(spatialFilePath);
            return !String.IsNullOrEmpty(dirName) && FileSystem.Current.DirectoryExists(dirName);
        }

        private static GeometryType GetGeometryType(
            SpatialItemSpatialGeometryType type)
        {
            switch (type)
            {
                case SpatialItemSpatialGeometryType.line:
                    return GeometryType.Line;
                case SpatialItemSpatialGeometryType.point:
                    return GeometryType.Point;
                case SpatialItemSpatialGeometryType.polygon:
                    return GeometryType.Polygon;
                case SpatialItemSpatialGeometryType.rasterGrid:
                    return GeometryType.Grid;
                default:
                    throw new NotSupportedException(type.ToString());
            }
        }

        private static SpatialItemSpatialGeometryType GetGeometryType(
            GeometryType type)
        {
            switch (type)
            {
                case GeometryType.Line:
                    return SpatialItemSpatialGeometryType.line;
                case GeometryType.Point:
                    return SpatialItemSpatialGeometryType.point;
                case GeometryType.Polygon:
                    return SpatialItemSpatialGeometryType.polygon;
                case GeometryType.Grid:
                    return SpatialItemSpatialGeometryType.rasterGrid;
                default:
                    throw new NotSupportedException(type.ToString());
            }
        }
    }
}
