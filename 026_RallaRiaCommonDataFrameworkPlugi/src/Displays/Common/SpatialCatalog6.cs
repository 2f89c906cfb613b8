using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Xml.Schema;
using System.Xml.Serialization;
using RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.DataModels.RCD.Displays.Converters;
using RallaRia.CommonDataFramework.Plugins.RCD.Models;
using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD;
using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Enums;
using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Spatial;

namespace RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.DataModels.RCD.Displays.Common
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "urn:schemas-rallaria-com:RCD:SpatialCatalog")]
    [System.Xml.Serialization.XmlRootAttribute("SpatialCatalog", Namespace = "urn:schemas-rallaria-com:RCD:SpatialCatalog", IsNullable = false)]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class SpatialCatalog6 : RcdStream<SpatialCatalog6>, IGlobalStream
    {
        [System.Xml.Serialization.XmlElementAttribute("FileSchemaVersion")]
        public FileSchemaContentVersionInfoType _FileSchemaVersion;

        [System.Xml.Serialization.XmlElementAttribute("SourceApp")]
        public SourceAppVersionInfoType _SourceApp;

        [System.Xml.Serialization.XmlElementAttribute("SpatialItems")]
        public SpatialCatalogSpatialItems4 _SpatialItems;

        private const string ModelCategory = "Global Stream Model";

        private const string XmlNamespace = "rcdspcat";

        private static readonly System.Xml.Serialization.XmlSerializer XmlSerializer = new System.Xml.Serialization.XmlSerializer(typeof(SpatialCatalog6));

        private static readonly System.Xml.Serialization.XmlSerializerNamespaces XmlSerializerNamespaces = new System.Xml.Serialization.XmlSerializerNamespaces();

        private static XmlSchemaSet XmlSchemaSet = new XmlSchemaSet();

        private IList<IABLine> _abLines = new List<IABLine>();

        private IList<ICircleTrack> _circleTracks = new List<ICircleTrack>();

        private IList<ICurvedTrackLine> _curvedTrackLines = new List<ICurvedTrackLine>();

        private DisplayInfo _previousDisplayInfo;

        private XmlSchemaSet _previousSchemaSet;

        static SpatialCatalog6()
        {
            XmlSerializerNamespaces.Add("rcdscbase", "urn:schemas-rallaria-com:RCD:SpatialCatalog:Base");
            XmlSerializerNamespaces.Add("unit", "urn:schemas-rallaria-com:UnitSystem");
            XmlSerializerNamespaces.Add(XmlNamespace, "urn:schemas-rallaria-com:RCD:SpatialCatalog");
            XmlSerializerNamespaces.Add("rep", "urn:schemas-rallaria-com:Representation");
            XmlSerializerNamespaces.Add("bt", "urn:schemas-rallaria-com:BasicTypes");
            XmlSerializerNamespaces.Add("spatial", "urn:schemas-rallaria-com:SpatialTypes");
        }

        public SpatialCatalog6()
        {
        }

        public SpatialCatalog6(Guid hostId, string cardPath, string filePath, FileStreamCreator importCreator, ExportFileStreamCreator exportCreator, RcdCardModelCreator cardModelCreator, GlobalVersionFile globalVersionFile, DisplayInfo currentDisplayInfo)
            : base(TargetStreamType.SpatialCatalog, hostId, cardPath, filePath, true, true, DefaultEncoding, importCreator, exportCreator, cardModelCreator, globalVersionFile, currentDisplayInfo)
        {
            SetFileSchemaContentVersion(currentDisplayInfo);
            XmlSchemaSet = SchemaBuilder.GetInstance(currentDisplayInfo).BuildSpatialCatalog6Schemas();
        }

        [XmlIgnore]
        public override string Alias
        {
            get { return Strings.GlobalSpatialCatalogAlias; }
        }

        [XmlIgnore]
        public override IFileSchemaVersion FileSchemaVersion
        {
            get { return _FileSchemaVersion; }
        }

        [XmlIgnore]
        public override ISourceAppVersionInfo SourceAppVersion
        {
            get { return _SourceApp; }
            set { _SourceApp = (SourceAppVersionInfoType)value; }
        }

        /// <summary>
        /// Gets the first curved track of the Spatial Catalog, or replaces all
        /// curved tracks with the given one.
        /// </summary>
        [Category("Global Stream Model")]
        [TypeConverter(typeof(ExpandableObjectWithoutDisplayConverter))]
        [Obsolete("Global streams now support multiple curved tracks, use property CurvedTrackLines.")]
        [XmlIgnore]
        public ICurvedTrackLine CurvedTrackLine
        {
            get { return (null != CurvedTrackLines) && (0 < CurvedTrackLines.Count) ? CurvedTrackLines[0] : null; }
            set { if (null != value) { CurvedTrackLines = new List<ICurvedTrackLine>() { CurvedTrackLineType.Create(value) }; } }
        }

        /// <summary>
        /// Defines a List of curved tracks for global Spatial Catalogs.
        /// </summary>
        [Category("Global Stream Model")]
        [TypeConverter(typeof(CollectionConverter<ICurvedTrackLine>))]
        [XmlIgnore]
        public IList<ICurvedTrackLine> CurvedTrackLines
        {
            get { return _curvedTrackLines; }
            set { CreateSpatialItemsIfNeeded(); _curvedTrackLines = value; }
        }

        /// <summary>
        /// Defines a list of AB lines for global Spatial Catalogs
        /// </summary>
        [Category("Global Stream Model")]
        [TypeConverter(typeof(CollectionConverter<IABLine>))]
        [XmlIgnore]
        public IList<IABLine> ABLines
        {
            get { return _abLines; }
            set { ModelUtil.VerifyNotNull(value, "ABLines"); _abLines = value; }
        }

        /// <summary>
        /// A list of Circle Tracks associated with this file
        /// </summary>
        [Category("Global Stream Model")]
        [TypeConverter(typeof(CollectionConverter<ICircleTrack>))]
        [XmlIgnore]
        public IList<ICircleTrack> CircleTracks
        {
            get { return _circleTracks; }
            set { ModelUtil.VerifyNotNull(value, "CircleTracks"); _circleTracks = value; }
        }

        [Browsable(false)]
        [XmlIgnore]
        internal static string Namespace
        {
            get { return XmlNamespace; }
        }

        public override void Release()
        {
            base.Release();
            _FileSchemaVersion = null;
            _SourceApp = null;
            _SpatialItems = null;
        }

        /// <summary>
        /// Sets references to spatial data models
        /// </summary>
        public override void SetReferences()
        {
            if (null != _SpatialItems)
            {
                IEntityProcessor[] hold = _SpatialItems._ABLine;
                if (null != hold)
                {
                    ModelUtil.SetReferences(hold);
                    _abLines = new List<IABLine>(_SpatialItems._ABLine);
                }

                hold = _SpatialItems._CircleTrack;
                if (null != hold)
                {
                    ModelUtil.SetReferences(hold);
                    _circleTracks = new List<ICircleTrack>(_SpatialItems._CircleTrack);
                }

                if (null != _SpatialItems._CurvedTrackLine)
                {
                    foreach (CurvedTrackLineType item in _SpatialItems._CurvedTrackLine)
                    {
                        item.SetReferences(this);
                    }
                    _curvedTrackLines = new List<ICurvedTrackLine>(_SpatialItems._CurvedTrackLine);
                }
            }
        }

        public override bool ValidateReferences(ICollection<string> errors)
        {
            if (null != _SpatialItems)
            {
                IEntityProcessor[] hold = _SpatialItems._ABLine;
                ModelUtil.ValidateReferences(hold, errors);

                hold = _SpatialItems._CircleTrack;
                ModelUtil.ValidateReferences(hold, errors);

                hold = _SpatialItems._CurvedTrackLine;
                ModelUtil.ValidateReferences(hold, errors);
            }

            return 0 == errors.Count;
        }

        public override void SetSpatialReferences(IExtendedTargetStream stream)
        {
            IGlobalStream global = stream as IGlobalStream;
            if (null == global)
            {
                return;
            }

            ABLines = global.ABLines;
            CircleTracks = global.CircleTracks;
            CurvedTrackLines = global.CurvedTrackLines;
        }

        internal static void Set(SpatialCatalog6 toSet, SpatialCatalog6 toCopy, bool isInternal)
        {
            toSet._abLines = toCopy._abLines;
            toSet._circleTracks = toCopy._circleTracks;
            toSet._SpatialItems = toCopy._SpatialItems;
            toSet._FileSchemaVersion = toCopy._FileSchemaVersion;
            toSet._SourceApp = toCopy._SourceApp;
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
            get { return _previousSchemaSet ?? XmlSchemaSet; }
        }

        protected override void DoCopy(string cardPath, bool overwrite)
        {
            MaintainState(() => CopySpatialItems(CurvedTrackLines, cardPath, overwrite));

            base.DoCopy(cardPath, overwrite);
        }

        protected override void DoDelete()
        {
            MaintainState(() => DeleteSpatialItems(CurvedTrackLines));

            base.DoDelete();
        }

        protected override void DoExport(Stream stream, bool validate)
        {
            base.DoExport(stream, validate);

            ExportSpatialLayers(CurvedTrackLines);
        }

        protected override void DoImport(Stream stream, bool validate, bool isInternal)
        {
            base.DoImport(stream, validate, isInternal);

            ImportSpatialLayers(CurvedTrackLines);
        }

        protected override FileInfo[] GetAssociatedFiles()
        {
            var infos = new List<FileInfo>(base.GetAssociatedFiles());

            MaintainState(() => infos.AddRange(GetAssociatedFiles(CurvedTrackLines)));

            return infos.ToArray();
        }

        protected override void SetData(SpatialCatalog6 catalog, bool isInternal)
        {
            Set(this, catalog, isInternal);
        }

        protected override void SetTargetStreamProperties(SpatialCatalog6 obj)
        {
            obj.SetRcdStreamProperties(Type, Encoding);
            obj.SetTargetStreamProperties(HostID, CardPath, CurrentDisplayInfo, FilePath, Name, CanImport, CanExport, CanValidate, ImportCreator, ExportCreator);
        }

        protected override void Cleanup()
        {
            if (null != _SpatialItems
                && null == _SpatialItems._ABLine
                && null == _SpatialItems._CircleTrack
                && null == _SpatialItems._CurvedTrackLine)
            {
                _SpatialItems = null;
            }
        }

        protected override void PrepareForBackwardExport(DisplayInfo displayInfo)
        {
            _previousDisplayInfo = displayInfo;
            SetFileSchemaContentVersion(displayInfo);
            _previousSchemaSet = SchemaBuilder.GetInstance(displayInfo).BuildSpatialCatalog6Schemas();
        }

        protected override void SetModelData(DisplayInfo displayInfo)
        {
            CreateSpatialItemsIfNeeded();
            displayInfo = _previousDisplayInfo ?? CurrentDisplayInfo;
            ISpatialCatalog6Converter converter = SpatialCatalog6Converter.GetConverter(displayInfo);
            converter.Set(_circleTracks);
            converter.Set(_abLines);
            converter.Set(_curvedTrackLines);

            ModelUtil.CopyToArray(ref _SpatialItems._ABLine, _abLines, ABLineType.Create, true);
            _abLines = ModelUtil.CreateList<IABLine>(_SpatialItems._ABLine);

            ModelUtil.CopyToArray(ref _SpatialItems._CircleTrack, _circleTracks, CircleType.Create, true);
            _circleTracks = ModelUtil.CreateList<ICircleTrack>(_SpatialItems._CircleTrack);

            converter.CopyToArray(_SpatialItems, _curvedTrackLines);
            _curvedTrackLines = ModelUtil.CreateList<ICurvedTrackLine>(_SpatialItems._CurvedTrackLine);
        }

        private void CreateSpatialItemsIfNeeded()
        {
            if (null == _SpatialItems)
            {
                _SpatialItems = new SpatialCatalogSpatialItems4();
            }
        }

        private void SetFileSchemaContentVersion(DisplayInfo displayInfo)
        {
            SchemaBuilder builder = SchemaBuilder.GetInstance(displayInfo);
            _FileSchemaVersion = new FileSchemaContentVersionInfoType((BasicVersionInfoType)builder.GlobalStreamVersion,
                                                                      (BasicVersionInfoType)builder.RepresentationSystemContentVersion,
                                                                      (BasicVersionInfoType)builder.UnitSystemContentVersion);
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "urn:schemas-rallaria-com:RCD:SpatialCatalog")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class SpatialCatalogSpatialItems4
    {
        [System.Xml.Serialization.XmlElementAttribute("ABLine")]
        public ABLineType[] _ABLine;

        [System.Xml.Serialization.XmlElementAttribute("CurvedTrackLine")]
        public CurvedTrackLineType[] _CurvedTrackLine;

        [System.Xml.Serialization.XmlElementAttribute("CircleTrack")]
        public CircleType[] _CircleTrack;
    }
}
