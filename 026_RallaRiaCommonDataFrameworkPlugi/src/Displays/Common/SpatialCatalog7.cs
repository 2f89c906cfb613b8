using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;
using RallaRia.CommonDataFramework.Plugins.RCD.Core.Util;
using RallaRia.CommonDataFramework.Plugins.RCD.Models;
using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD;
using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Enums;
using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Setup;
using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Spatial;
using RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.DataModels.RCD.Displays.Converters;
using RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.DataModels.RCD.XmlConverter;
using RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.DataModels.RCD.Xpath;

namespace RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.DataModels.RCD.Displays.Common
{
    [Serializable]
    [XmlType(AnonymousType = true, Namespace = "urn:schemas-rallaria-com:RCD:SpatialCatalog:FieldImportExport")]
    [XmlRoot("SpatialCatalog", Namespace = "urn:schemas-rallaria-com:RCD:SpatialCatalog:FieldImportExport", IsNullable = false)]
    [GeneratedCode("xsd", "2.0.50727.3038")]
    [DesignerCategory("code")]
    public class SpatialCatalog7 : RcdStream<SpatialCatalog7>,
        IFieldImportExportStream
    {
        private const string ModelCategory = "Field Import/Export Stream Model";

        private const string XmlNamespace = "rcdscfldie";

        private const int MaxHeadlands = 253;

        private static readonly XmlSerializer XmlSerializer = new XmlSerializer(typeof(SpatialCatalog7));

        private static readonly XmlSerializerNamespaces XmlSerializerNamespaces = new XmlSerializerNamespaces();

        private XmlSchemaSet XmlSchemaSet;

        private IList<IABLine> _abLines = new List<IABLine>();

        private IList<ICircleTrack> _circleTracks = new List<ICircleTrack>();

        private IList<IHeadlandGroup> _headlandGroups = new List<IHeadlandGroup>();

        private IField _field;

        [XmlElement("FileSchemaVersion", Form = XmlSchemaForm.Unqualified)]
        public FileSchemaContentVersionInfoType _FileSchemaVersion;

        [XmlElement("SourceApp", Form = XmlSchemaForm.Unqualified)]
        public SourceAppVersionInfoType _SourceApp;

        [XmlElement("Setup", Form = XmlSchemaForm.Unqualified)]
        public SetupType _Setup;

        [XmlElement("SpatialItems", Form = XmlSchemaForm.Unqualified)]
        public SpatialCatalogSpatialItems5 _SpatialItems;

        private DisplayInfo _previousDisplayInfo;

        private bool _isReleased;

        internal IList<ICurvedTrackLine> _curvedTrackLines = new List<ICurvedTrackLine>();

        // Static constructor
        static SpatialCatalog7()
        {
            XmlSerializerNamespaces.Add("spatial", "urn:schemas-rallaria-com:SpatialTypes");
            XmlSerializerNamespaces.Add("bt", "urn:schemas-rallaria-com:BasicTypes");
            XmlSerializerNamespaces.Add("rep", "urn:schemas-rallaria-com:Representation");
            XmlSerializerNamespaces.Add(XmlNamespace, "urn:schemas-rallaria-com:RCD:SpatialCatalog:FieldImportExport");
            XmlSerializerNamespaces.Add("unit", "urn:schemas-rallaria-com:UnitSystem");
            XmlSerializerNamespaces.Add("rcdscbase", "urn:schemas-rallaria-com:RCD:SpatialCatalog:Base");
            XmlSerializerNamespaces.Add("rcdsetup", "urn:schemas-rallaria-com:RCD:Setup");
        }

        public SpatialCatalog7()
        {
        }

        public SpatialCatalog7(
           Guid hostId,
           string cardPath,
           string filePath,
            FileStreamCreator importCreator,
            ExportFileStreamCreator exportCreator,
           RcdCardModelCreator cardModelCreator,
           GlobalVersionFile globalVersionFile,
           DisplayInfo currentDisplayInfo
            ) : base(
                RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Enums.TargetStreamType.IEA_Field, hostId, cardPath, filePath, true, true, DefaultEncoding,
                importCreator, exportCreator,cardModelCreator, globalVersionFile, currentDisplayInfo)
        {
            XmlSchemaSet = SchemaBuilder.GetInstance(currentDisplayInfo).BuildSpatialCatalog7Schemas();
            this.SetFileSchemaContentVersion(currentDisplayInfo);
        }

        [XmlIgnore]
        public override string Alias
        {
            get
            {
                return GetAlias(Strings.GuidanceCatalogAlias,
                    stream => new FieldImportExportXpathUtil(stream));
            }
        }

        [XmlIgnore]
        public override IFileSchemaVersion FileSchemaVersion
        {
            get { return this._FileSchemaVersion; }
        }

        [XmlIgnore]
        public override ISourceAppVersionInfo SourceAppVersion
        {
            get { return this._SourceApp; }
            set { this._SourceApp = (SourceAppVersionInfoType)value; }
        }

        /// <summary>
        /// Maximum head land groups allowed.
        /// </summary>
        [Category(ModelCategory)]
        [XmlIgnore]
        public int MaxHeadlandGroups
        {
            get { return MaxHeadlands; }
        }

        [Browsable(false)]
        [XmlIgnore]
        public ISetup Setup
        {
            get
            {
                return this._Setup;
            }
            set
            {
                this._Setup = value != null ? SetupType.Create(value, this.CurrentDisplayInfo) : null;
            }
        }

        [Category(ModelCategory)]
        [TypeConverter(typeof(ExpandableObjectWithoutDisplayConverter))]
        [XmlIgnore]
        public IField Field
        {
            get
            {
                return this._field;
            }
            set
            {
                ModelUtil.VerifyNotNull(value, "Field");
                this._field = value;
                this.CreateSpatialItemsIfNeeded();
                this._SpatialItems.eridFieldRef = ModelUtil.ConvertGuid(value.ID);
            }
        }

        [Category(ModelCategory)]
        [TypeConverter(typeof(ExpandableObjectWithoutDisplayConverter))]
        [XmlIgnore]
        [Obsolete("Global streams now support multiple curved tracks, use property CurvedTrackLines.")]
        public ICurvedTrackLine CurvedTrackLine
        {
            get
            {
                if (this.CurvedTrackLines == null || this.CurvedTrackLines.Count <= 0)
                {
                    return null;
                }
                return this.CurvedTrackLines[0];
            }
            set
            {
                if (value != null)
                {
                    this.CurvedTrackLines = new List<ICurvedTrackLine>() { CurvedTrackLineType.Create(value) };
                }
            }
        }

        [Category(ModelCategory)]
        [TypeConverter(typeof(CollectionConverter<ICurvedTrackLine>))]
        [XmlIgnore]
        public IList<ICurvedTrackLine> CurvedTrackLines
        {
            get
            {
                this.ImportIfNeeded();
                return this._curvedTrackLines;
            }
            set
            {
                this.CreateSpatialItemsIfNeeded();
                this._curvedTrackLines = value;
                this.SetCurvedTrackLineFieldId();
            }
        }

        private void ImportIfNeeded()
        {
            if (this.CanImport && !this.IsImported && this._isReleased)
            {
                this.Import();
            }
        }

        [Category(ModelCategory)]
        [TypeConverter(typeof(ExpandableObjectWithoutDisplayConverter))]
        [XmlIgnore]
        public IBoundary Boundary
        {
            get
            {
                this.ImportIfNeeded();
                if (this._SpatialItems != null
                    && this._SpatialItems._Boundary != null
                    && MBRType.IsValid(this._SpatialItems._Boundary.MBR))
                {
                    return this._SpatialItems._Boundary;
                }
                return null;
            }
            set
            {
                if (value != null
                    && value.Type != BoundaryType.Exterior)
                {
                    throw new ArgumentException(
                        string.Format(
                        Strings.InvalidBoundaryTypeErrorFmt,
                        value.Type,
                        BoundaryType.Exterior));
                }
                this.CreateSpatialItemsIfNeeded();
                this._SpatialItems._Boundary = value != null ? SpatialCatalogSpatialItemsBoundary.Create(value) : null;
            }
        }

        [Category(ModelCategory)]
        [TypeConverter(typeof(CollectionConverter<IABLine>))]
        [XmlIgnore]
        public IList<IABLine> ABLines
        {
            get
            {
                this.ImportIfNeeded();
                return this._abLines;
            }
            set
            {
                this._abLines = value;
            }
        }

        [Category(ModelCategory)]
        [TypeConverter(typeof(CollectionConverter<IHeadlandGroup>))]
        [XmlIgnore]
        public IList<IHeadlandGroup> HeadlandGroups
        {
            get
            {
                this.ImportIfNeeded();
                return this._headlandGroups;
            }
            set
            {
                ModelUtil.VerifyNotNull(value, "HeadlandGroups");

                if (value.Count > MaxHeadlands)
                {
                    throw new ArgumentOutOfRangeException(
                        "value",
                        string.Format(
                        Strings.InvalidListNumErrorFmt,
                        "HeadlandGroups",
                        value.Count,
                        "0 - " + MaxHeadlands));
                }

                this._headlandGroups = value;
            }
        }

        [Category(ModelCategory)]
        [TypeConverter(typeof(CollectionConverter<ICircleTrack>))]
        [XmlIgnore]
        public IList<ICircleTrack> CircleTracks
        {
            get
            {
                this.ImportIfNeeded();
                return this._circleTracks;
            }
            set
            {
                this._circleTracks = value;
            }
        }

        [Browsable(false)]
        [XmlIgnore]
        internal static XmlQualifiedName[] QualifiedNamespaces
        {
            get
            {
                return XmlSerializerNamespaces.ToArray();
            }
        }

        [Browsable(false)]
        [XmlIgnore]
        internal static string Namespace
        {
            get
            {
                return XmlNamespace;
            }
        }
        public override void Release()
        {
            base.Release();
            this._FileSchemaVersion = null;
            this._SourceApp = null;
            this._Setup = null;
            this._SpatialItems = null;
            this._curvedTrackLines = null;
            this._circleTracks = null;
            this._abLines = null;
            this._headlandGroups = null;
            this._isReleased = true;
        }
        /// <summary>
        /// Sets the references needed after de-serialization is complete.
        /// </summary>
        public override void SetReferences()
        {
            if (this._Setup != null)
            {
                this._Setup.SetReferences();
                if (this._SpatialItems != null)
                {
                    this._field = this._Setup.FindField(new Guid(this._SpatialItems.eridFieldRef));
                }
            }
            if (this._SpatialItems != null)
            {
                if (this._SpatialItems._ABLine != null)
                {
                    ModelUtil.SetReferences(this._SpatialItems._ABLine);
                    this._abLines = new List<IABLine>(this._SpatialItems._ABLine);
                }
                if (this._SpatialItems._CircleTrack != null)
                {
                    ModelUtil.SetReferences(this._SpatialItems._CircleTrack);
                    this._circleTracks = new List<ICircleTrack>(this._SpatialItems._CircleTrack);
                }
                if (this._SpatialItems._HeadLand != null)
                {
                    ModelUtil.SetReferences(this._SpatialItems._HeadLand);
                    this._headlandGroups = new List<IHeadlandGroup>(this._SpatialItems._HeadLand);
                }
                if (this._SpatialItems._Boundary != null)
                {
                    this._SpatialItems._Boundary.SetReferences(FileSchemaVersion.ContentVersion, this);
                }
                if (this._SpatialItems._CurvedTrackLine != null)
                {
                    foreach (CurvedTrackLineType curvedTrackLineType in this._SpatialItems._CurvedTrackLine)
                    {
                        curvedTrackLineType.SetReferences(this);
                    }
                    this._curvedTrackLines = new List<ICurvedTrackLine>(this._SpatialItems._CurvedTrackLine);
                }
            }
        }

        /// <summary>
        /// Validates referenced fields.
        /// </summary>
        public override bool ValidateReferences(ICollection<string> errors)
        {
            if (this._Setup != null)
            {
                this._Setup.ValidateReferences(errors);
                if (this._field == null)
                {
                    errors.Add(ModelUtil.FormValidationError("IFieldImportExportStream", Strings.FieldIsMissingError));
                    return false;
                }
            }
            if (this._SpatialItems != null)
            {
                ModelUtil.ValidateReferences(this._SpatialItems._ABLine, errors);
                ModelUtil.ValidateReferences(this._SpatialItems._CircleTrack, errors);

                if (_SpatialItems._Boundary != null)
                {
                    _SpatialItems._Boundary.ValidateReferences(errors);
                    if (_SpatialItems._Boundary.Type != BoundaryType.Exterior)
                    {
                        errors.Add(ModelUtil.FormValidationError("IFieldImportExportStream"
                            , string.Format(Strings.InvalidBoundaryTypeErrorFmt, this._SpatialItems._Boundary.Type, BoundaryType.Exterior)));
                    }
                }
                ModelUtil.ValidateReferences(this._SpatialItems._CurvedTrackLine, errors);
                if (this._SpatialItems._HeadLand != null)
                {
                    if (this._SpatialItems._HeadLand.Length > MaxHeadlands)
                    {
                        errors.Add(ModelUtil.FormValidationError("IFieldImportExportStream",
                          string.Format(
                          Strings.InvalidListNumErrorFmt,
                          "HeadlandGroups",
                          this._SpatialItems._HeadLand.Length,
                          "0 - " + MaxHeadlands)));
                        return false;
                    }
                    ModelUtil.ValidateReferences(this._SpatialItems._HeadLand, errors);
                }
            }
            return errors.Count == 0;
        }

        /// <summary>
        /// Sets the spatial references from a different stream.
        /// Only IGlobalStream / IFieldImportExportStream spatial data is supported.
        /// </summary>
        public override void SetSpatialReferences(IExtendedTargetStream stream)
        {
            var globalStream = stream as IFieldImportExportStream;
            if (globalStream == null)
            {
                return;
            }

            this.Boundary = globalStream.Boundary;
            this.CurvedTrackLines = globalStream.CurvedTrackLines;
            // AB lines are not copied.
        }


        internal static void Set(SpatialCatalog7 toSet, SpatialCatalog7 toCopy, bool isInternal)
        {
            toSet._field = toCopy._field;
            toSet._abLines = toCopy._abLines;
            toSet._circleTracks = toCopy._circleTracks;
            toSet._headlandGroups = toCopy._headlandGroups;
            toSet._FileSchemaVersion = toCopy._FileSchemaVersion;
            toSet._Setup = toCopy._Setup;
            toSet._SourceApp = toCopy._SourceApp;
            toSet._SpatialItems = toCopy._SpatialItems;
            toSet._curvedTrackLines = toCopy._curvedTrackLines;
        }

        protected override XmlSerializer Serializer
        {
            get { return XmlSerializer; }
        }

        protected override XmlSerializerNamespaces Namespaces
        {
            get { return XmlSerializerNamespaces; }
        }

        protected override XmlSchemaSet Schemas
        {
            get { return this.XmlSchemaSet; }
        }

        protected override void DoCopy(string cardPath, bool overwrite)
        {
            this.MaintainState(() =>
            {
                this.CopySpatialItem(this.Boundary, cardPath, overwrite);
                this.CopySpatialItems(this.CurvedTrackLines, cardPath, overwrite);
            });

            base.DoCopy(cardPath, overwrite);
        }

        protected override void DoDelete()
        {
            this.MaintainState(() =>
            {
                this.DeleteSpatialItem(this.Boundary);
                this.DeleteSpatialItems(this.CurvedTrackLines);
            });

            base.DoDelete();
            DeleteIfContainsNoFilesOrDirectories(System.IO.Path.GetDirectoryName(FilePath));
        }

        protected override void PrepareForBackwardExport(DisplayInfo displayInfo)
        {
            this._previousDisplayInfo = displayInfo;
            this.SetFileSchemaContentVersion(displayInfo);
            this.XmlSchemaSet = SchemaBuilder.GetInstance(displayInfo).BuildSpatialCatalog7Schemas();
        }

        protected override void DoExport(Stream stream, bool validate)
        {
            base.DoExport(stream, validate);
            this.ExportSpatialLayer(this.Boundary);
            this.ExportSpatialLayers(this.CurvedTrackLines);
        }

        protected override void DoImport(Stream stream, bool validate, bool isInternal)
        {
            base.DoImport(stream, validate, isInternal);
            this._isReleased = false;
            this.ImportSpatialLayer(this.Boundary);
            this.ImportSpatialLayers(this.CurvedTrackLines);
        }

        protected override FileInfo[] GetAssociatedFiles()
        {
            List<FileInfo> infos = new List<FileInfo>(base.GetAssociatedFiles());

            this.MaintainState(() =>
            {
                infos.AddRange(this.GetAssociatedFiles((ISpatialItem)this.Boundary));
                infos.AddRange(this.GetAssociatedFiles(this.CurvedTrackLines));
            });

            return infos.ToArray();
        }

        protected override void Cleanup()
        {
            this.CleanupItems();
        }

        protected override void SetData(SpatialCatalog7 catalog, bool isInternal)
        {
            Set(this, catalog, isInternal);
        }

        protected override void SetTargetStreamProperties(SpatialCatalog7 obj)
        {
            obj.SetRcdStreamProperties(this.Type, this.Encoding);

            obj.SetTargetStreamProperties(
                this.HostID,
                this.CardPath,
                this.CurrentDisplayInfo,
                this.FilePath,
                this.Name,
                this.CanImport,
                this.CanExport,
                this.CanValidate,
                this.ImportCreator,
                this.ExportCreator);
        }

        protected override void SetModelData(DisplayInfo displayInfo)
        {
            this.CreateSpatialItemsIfNeeded();
            this.SetCurvedTrackLineFieldId();
            if (this.Boundary != null)
            {
                ((SpatialCatalogSpatialItemsBoundary)this.Boundary)
                    .SetInteriorBoundaryAttributes(this.Boundary.InteriorBoundaryAttributes);
            }

            displayInfo = this._previousDisplayInfo ?? this.CurrentDisplayInfo;
            var converter = SpatialCatalog7Converter.GetConverter(displayInfo);

            converter.Set(this._circleTracks);
            converter.Set(this._abLines);
            converter.Set(this._curvedTrackLines);

            ModelUtil.CopyToArray(ref this._SpatialItems._ABLine, this._abLines, ABLineType.Create, true);
            this._abLines = ModelUtil.CreateList<IABLine>(this._SpatialItems._ABLine);

            ModelUtil.CopyToArray(ref this._SpatialItems._CircleTrack, this._circleTracks, CircleType.Create, true);
            this._circleTracks = ModelUtil.CreateList<ICircleTrack>(this._SpatialItems._CircleTrack);

            ModelUtil.CopyToArray(ref this._SpatialItems._HeadLand, this._headlandGroups, SpatialCatalogSpatialItemsHeadLand.Create, true);
            this._headlandGroups = ModelUtil.CreateList<IHeadlandGroup>(this._SpatialItems._HeadLand);

            converter.CopyToArray(this._SpatialItems, this._curvedTrackLines);
            this._curvedTrackLines = ModelUtil.CreateList<ICurvedTrackLine>(this._SpatialItems._CurvedTrackLine);
        }

        protected override string GetImportFilePath()
        {
            using (var stream = this.ImportCreator(this.FilePath))
            {
                return this.DoXmlConversion(
                    new FieldImportExportXpathUtil(stream, true),
                    util =>
                    {
                        var xpathUtil = util as FieldImportExportXpathUtil;
                        return !xpathUtil.IsValid || xpathUtil.ContainsExteriorHeadlandOffset;
                    },
                    SpatialCatalog7.ConvertIeSpatialCatalog);
            }
        }

        private void CreateSpatialItemsIfNeeded()
        {
            if (this._SpatialItems == null)
            {
                this._SpatialItems = new SpatialCatalogSpatialItems5();
            }
        }

        private void CleanupItems()
        {
            if (this._SpatialItems != null
                && this._SpatialItems._ABLine == null
                && this._SpatialItems._Boundary == null
                && this._SpatialItems._CircleTrack == null
                && this._SpatialItems._CurvedTrackLine == null
                && string.IsNullOrEmpty(this._SpatialItems.eridFieldRef)
                && this._SpatialItems._HeadLand == null)
            {
                this._SpatialItems = null;
            }
        }

        private void CleanupGuidanceItems()
        {
            if (this._SpatialItems != null)
            {
                this._SpatialItems._ABLine = null;
                this._SpatialItems._CircleTrack = null;
                this._SpatialItems._CurvedTrackLine = null;
            }
        }

        /// <summary>
        /// Converts a IE Spatial Catalog file.
        /// </summary>
        private static void ConvertIeSpatialCatalog(string filePath)
        {
            new FieldImportExportCatalogConverter(filePath).Convert();
        }

        private void SetCurvedTrackLineFieldId()
        {
            if (this.Field == null)
            {
                return;
            }

            foreach (var item in this._curvedTrackLines)
            {
                item.FieldID = this.Field.ID;
            }
        }

        private void SetFileSchemaContentVersion(DisplayInfo displayInfo)
        {
            SchemaBuilder schemaBuilder = SchemaBuilder.GetInstance(displayInfo);

            this._FileSchemaVersion = new FileSchemaContentVersionInfoType(
                (BasicVersionInfoType)schemaBuilder.FieldImportExportVersion,
                (BasicVersionInfoType)schemaBuilder.RepresentationSystemContentVersion,
                (BasicVersionInfoType)schemaBuilder.UnitSystemContentVersion);
        }
    }
}
