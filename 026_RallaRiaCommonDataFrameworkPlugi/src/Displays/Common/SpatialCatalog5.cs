using System;
using System.Collections.Generic;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.IO;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;
using RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.DataModels.RCD.Xpath;
using RallaRia.CommonDataFramework.Plugins.RCD.Models;
using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD;
using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Enums;
using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Setup;
using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Spatial;

namespace RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.DataModels.RCD.Displays.Common {
    /// <remarks/>
    [GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [SerializableAttribute()]
    [DesignerCategoryAttribute("code")]
    [XmlType(AnonymousType=true, Namespace="urn:schemas-rallaria-com:RCD:SpatialCatalog:FieldImportExportWaterManagment")]
    [XmlRootAttribute("SpatialCatalog", Namespace="urn:schemas-rallaria-com:RCD:SpatialCatalog:FieldImportExportWaterManagment", IsNullable=false)]
    public class SpatialCatalog5 : RcdStream<SpatialCatalog5>, ISurfaceWaterManagementStream {
        /// <remarks/>
        [XmlElement("FileSchemaVersion", Form=XmlSchemaForm.Unqualified)]
        public FileSchemaContentVersionInfoType _FileSchemaVersion;
    
        /// <remarks/>
        [XmlElement("SourceApp", Form=XmlSchemaForm.Unqualified)]
        public SourceAppVersionInfoType _SourceApp;
    
        /// <remarks/>
        [XmlElement("Setup", Form=XmlSchemaForm.Unqualified)]
        public SetupType _Setup;
    
        /// <remarks/>
        [XmlElement("SpatialItems", Form=XmlSchemaForm.Unqualified)]
        public SpatialCatalogSpatialItems3 _SpatialItems;

        private const string ModelCategory = "Surface Water Management Stream Model";

        private const string XmlNamespace = "rcdscfldiewm";

        private static readonly XmlSerializer XmlSerializer;

        private static readonly XmlSerializerNamespaces XmlSerializerNamespaces;

        private XmlSchemaSet XmlSchemaSet;

        private IField _field;

        private IList<IDitchData> _ditchData = new List<IDitchData>();

        private IList<IBenchmarkElevation> _benchmarkElevations = new List<IBenchmarkElevation>();

        private IList<IDrainDesign> _drainDesigns = new List<IDrainDesign>();

        private DisplayInfo _previousDisplayInfo;

        static SpatialCatalog5() {
            XmlSerializer = new XmlSerializer(typeof (SpatialCatalog5));
            XmlSerializerNamespaces = new XmlSerializerNamespaces();
            XmlSerializerNamespaces.Add("spatial", "urn:schemas-rallaria-com:SpatialTypes");
            XmlSerializerNamespaces.Add("bt", "urn:schemas-rallaria-com:BasicTypes");
            XmlSerializerNamespaces.Add("rep", "urn:schemas-rallaria-com:Representation");
            XmlSerializerNamespaces.Add(XmlNamespace, "urn:schemas-rallaria-com:RCD:SpatialCatalog:FieldImportExportWaterManagment");
            XmlSerializerNamespaces.Add("unit", "urn:schemas-rallaria-com:UnitSystem");
            XmlSerializerNamespaces.Add("rcdscbase", "urn:schemas-rallaria-com:RCD:SpatialCatalog:Base");
            XmlSerializerNamespaces.Add("rcdsetup", "urn:schemas-rallaria-com:RCD:Setup");
        }
        
        public SpatialCatalog5() { }

        public SpatialCatalog5(Guid hostId, string cardPath, string filePath, FileStreamCreator importCreator, ExportFileStreamCreator exportCreator, RcdCardModelCreator cardModelCreator, GlobalVersionFile globalVersionFile, DisplayInfo currentDisplayInfo) : base(TargetStreamType.SurfaceWaterManagementStream, hostId, cardPath, filePath, true, true, DefaultEncoding, importCreator, exportCreator, cardModelCreator, globalVersionFile, currentDisplayInfo)
        {
            XmlSchemaSet = SchemaBuilder.GetInstance(currentDisplayInfo).BuildSpatialCatalog5Schemas();
            SetFileSchemaContentVersion(currentDisplayInfo);
        }

        [XmlIgnore]
        public override bool CanImport {
            get { return base.CanImport; }
        }

        [XmlIgnore]
        public override IFileSchemaVersion FileSchemaVersion {
            get { return _FileSchemaVersion; }
        }

        [XmlIgnore]
        public override ISourceAppVersionInfo SourceAppVersion {
            get { return _SourceApp; }
            set { _SourceApp = (SourceAppVersionInfoType) value; }
        }

        [XmlIgnore]
        public override string Alias {
            get {
                return GetAlias(Strings.SurfaceWaterManagementCatalogAlias, stream => new WaterManagementXpathUtil(stream));
            }
        }

        [Browsable(false)]
        [XmlIgnore]
        public ISetup Setup {
            get { return _Setup; }
            set { _Setup = value != null ? SetupType.Create(value, CurrentDisplayInfo) : null; }
        }

        [Category(ModelCategory)]
        [TypeConverter(typeof(ExpandableObjectWithoutDisplayConverter))]
        [XmlIgnore]
        public IField Field {
            get { return _field; }
            set {
                ModelUtil.VerifyNotNull(value, "Field");
                _field = value;
                CreateSpatialItemsIfNeeded();
                _SpatialItems.eridFieldRef = ModelUtil.ConvertGuid(value.ID);
            }
        }

        /// <remarks/>
        [Category(ModelCategory)]
        [TypeConverter(typeof(ExpandableObjectWithoutDisplayConverter))]
        [XmlIgnore]
        public IContourData BestFitLevee {
            get {
                if (_SpatialItems == null) {
                    return null;
                }
                return _SpatialItems._BestFitLevee;
            }
            set {
                CreateSpatialItemsIfNeeded();
                if (value != null) {
                    _SpatialItems._BestFitLevee = ContourDataType.Create(value);
                    _SpatialItems._BestFitLevee.FieldID = Field.ID;
                } else {
                    _SpatialItems._BestFitLevee = null;
                }
            }
        }

        /// <remarks/>
        [Category(ModelCategory)]
        [TypeConverter(typeof(ExpandableObjectWithoutDisplayConverter))]
        [XmlIgnore]
        public IDitchTrack DitchTrack {
            get {
                if (_SpatialItems == null) {
                    return null;
                }
                return _SpatialItems._DitchTracks;
            }
            set {
                CreateSpatialItemsIfNeeded();

                if (value != null) {
                    _SpatialItems._DitchTracks = DitchTrackType.Create(value);
                    _SpatialItems._DitchTracks.FieldID = Field.ID;
                } else {
                    _SpatialItems._DitchTracks = null;
                }
            }
        }

        /// <remarks/>
        [Category(ModelCategory)]
        [TypeConverter(typeof(ExpandableObjectWithoutDisplayConverter))]
        [XmlIgnore]
        public ILeveeTrack LeveeTrack {
            get {
                if (_SpatialItems == null) {
                    return null;
                }
                return _SpatialItems._LeveeTracks;
            }
            set {
                CreateSpatialItemsIfNeeded();

                if (value != null) {
                    _SpatialItems._LeveeTracks = LeveeTrackType.Create(value);
                    _SpatialItems._LeveeTracks.FieldID = Field.ID;
                } else {
                    _SpatialItems._LeveeTracks = null;
                }
            }
        }

        /// <remarks/>
        [Category(ModelCategory)]
        [TypeConverter(typeof(ExpandableObjectWithoutDisplayConverter))]
        [XmlIgnore]
        public IContourData ContourData {
            get {
                if (_SpatialItems == null) {
                    return null;
                }
                return _SpatialItems._ContourData;
            }
            set {
                CreateSpatialItemsIfNeeded();

                if (value != null) {
                    _SpatialItems._ContourData = ContourDataType.Create(value);
                    _SpatialItems._ContourData.FieldID = Field.ID;
                } else {
                    _SpatialItems._ContourData = null;
                }
            }
        }

        /// <remarks/>
        [Category(ModelCategory)]
        [TypeConverter(typeof(ExpandableObjectWithoutDisplayConverter))]
        [XmlIgnore]
        public ISurveyData SurveyData {
            get {
                if (_SpatialItems == null) {
                    return null;
                }
                return _SpatialItems._SurveyData;
            }
            set {
                CreateSpatialItemsIfNeeded();

                if (value != null) {
                    _SpatialItems._SurveyData = SurveyDataType.Create(value);
                    _SpatialItems._SurveyData.FieldID = Field.ID;
                } else {
                    _SpatialItems._SurveyData = null;
                }
            }
        }

        /// <remarks/>
        [Category(ModelCategory)]
        [TypeConverter(typeof(ExpandableObjectWithoutDisplayConverter))]
        [XmlIgnore]
        public IDrainageMap DrainageMap {
            get {
                if (_SpatialItems == null) {
                    return null;
                }
                return _SpatialItems._DrainageMap;
            }
            set {
                CreateSpatialItemsIfNeeded();

                if (value != null) {
                    _SpatialItems._DrainageMap = DrainageMapDataType.Create(value);
                    _SpatialItems._DrainageMap.FieldID = Field.ID;
                } else {
                    _SpatialItems._DrainageMap = null;
                }
            }
        }

        /// <remarks/>
        [Category(ModelCategory)]
        [TypeConverter(typeof(ExpandableObjectWithoutDisplayConverter))]
        [XmlIgnore]
        public IDepressionMap DepressionMap {
            get {
                if (_SpatialItems == null) {
                    return null;
                }
                return _SpatialItems._DepressionMap;
            }
            set {
                CreateSpatialItemsIfNeeded();

                if (value != null) {
                    _SpatialItems._DepressionMap = DepressionMapDataType.Create(value);
                    _SpatialItems._DepressionMap.FieldID = Field.ID;
                } else {
                    _SpatialItems._DepressionMap = null;
                }
            }
        }

        /// <remarks/>
        [Category(ModelCategory)]
        [TypeConverter(typeof(ExpandableObjectWithoutDisplayConverter))]
        [XmlIgnore]
        public IList<IBenchmarkElevation> BenchmarkElevationData {
            get { return _benchmarkElevations; }
            set {
                ModelUtil.VerifyNotNull(value, "BenchmarkElevationData");
                _benchmarkElevations = value;
            }
        }

        /// <remarks/>
        [Category(ModelCategory)]
        [TypeConverter(typeof(CollectionConverter<IDitchData>))]
        [XmlIgnore]
        public IList<IDitchData> DitchData {
            get { return _ditchData; }
            set {
                ModelUtil.VerifyNotNull(value, "DitchData");
                _ditchData = value;
            }
        }

        /// <remarks/>
        [Category(ModelCategory)]
        [TypeConverter(typeof(CollectionConverter<IDrainDesign>))]
        [XmlIgnore]
        public IList<IDrainDesign> DrainDesign {
            get { return _drainDesigns; }
            set {
                ModelUtil.VerifyNotNull(value, "DrainDesign");
                _drainDesigns = value;
            }
        }

        [Browsable(false)]
        [XmlIgnore]
        internal static string Namespace {
            get { return XmlNamespace; }
        }

        [Browsable(false)]
        [XmlIgnore]
        internal static XmlQualifiedName[] QualifiedNamespaces {
            get { return XmlSerializerNamespaces.ToArray(); }
        }

        public override void Release() {
            base.Release();
            _FileSchemaVersion = null;
            _SourceApp = null;
            _Setup = null;
            _SpatialItems = null;
        }

        public override void SetReferences() {
            SetSetupReferences();
            SetSpatialReferences();
        }

        public override bool ValidateReferences(ICollection<string> errors) {
            ValidateSetupReferences(errors);
            ValidateSpatialReferences(errors);
            return errors.Count == 0;
        }

        public override void SetSpatialReferences(IExtendedTargetStream stream) {
            var waterManagementStream = stream as ISurfaceWaterManagementStream;
            if (waterManagementStream == null) {
                return;
            }
            BenchmarkElevationData = waterManagementStream.BenchmarkElevationData;
            BestFitLevee = waterManagementStream.BestFitLevee;
            ContourData = waterManagementStream.ContourData;
            DepressionMap = waterManagementStream.DepressionMap;
            DitchData = waterManagementStream.DitchData;
            DitchTrack = waterManagementStream.DitchTrack;
            DrainageMap = waterManagementStream.DrainageMap;
            DrainDesign = waterManagementStream.DrainDesign;
            LeveeTrack = waterManagementStream.LeveeTrack;
            SurveyData = waterManagementStream.SurveyData;
        }

        internal static void Set(SpatialCatalog5 toSet, SpatialCatalog5 toCopy, bool isInternal) {
            toSet._field = toCopy._field;
            toSet._benchmarkElevations = toCopy._benchmarkElevations;
            toSet._ditchData = toCopy._ditchData;
            toSet._drainDesigns = toCopy._drainDesigns;
            toSet._FileSchemaVersion = toCopy._FileSchemaVersion;
            toSet._Setup = toCopy._Setup;
            toSet._SourceApp = toCopy._SourceApp;
            toSet._SpatialItems = null;
            toSet._SpatialItems = toCopy._SpatialItems;
            if (toSet._SpatialItems == null) {
                toSet._SpatialItems = new SpatialCatalogSpatialItems3();
            }
        }

        protected override XmlSerializer Serializer {
            get { return XmlSerializer; }
        }

        protected override XmlSerializerNamespaces Namespaces {
            get { return XmlSerializerNamespaces; }
        }

        protected override System.Xml.Schema.XmlSchemaSet Schemas {
            get { return XmlSchemaSet; }
        }

        protected override void PrepareForBackwardExport(DisplayInfo displayInfo) {
            _previousDisplayInfo = displayInfo;
            SetFileSchemaContentVersion(displayInfo);
            XmlSchemaSet = SchemaBuilder.GetInstance(displayInfo).BuildSpatialCatalog5Schemas();
        }

        protected override void DoCopy(string cardPath, bool overwrite) {
            MaintainState(delegate {
                CopySpatialItem(BestFitLevee, cardPath, overwrite);
                CopySpatialItem(ContourData, cardPath, overwrite);
                CopySpatialItem(DepressionMap, cardPath, overwrite);
                CopySpatialItem(DitchTrack, cardPath, overwrite);
                CopySpatialItem(DrainageMap, cardPath, overwrite);
                CopySpatialItem(LeveeTrack, cardPath, overwrite);
                CopySpatialItem(SurveyData, cardPath, overwrite);
                CopySpatialItems(DitchData, cardPath, overwrite);
                CopySpatialItems(DrainDesign, cardPath, overwrite);
            });
            base.DoCopy(cardPath, overwrite);
        }

        protected override void DoDelete() {
            MaintainState(delegate {
                DeleteSpatialItem(BestFitLevee);
                DeleteSpatialItem(ContourData);
                DeleteSpatialItem(DepressionMap);
                DeleteSpatialItem(DitchTrack);
                DeleteSpatialItem(DrainageMap);
                DeleteSpatialItem(LeveeTrack);
                DeleteSpatialItem(SurveyData);
                DeleteSpatialItems(DitchData);
                DeleteSpatialItems(DrainDesign);
            });
            base.DoDelete();
            DeleteIfContainsNoFilesOrDirectories(Path.GetDirectoryName(FilePath));
        }

        protected override void DoImport(Stream stream, bool validate, bool isInternal) {
            base.DoImport(stream, validate, isInternal);
            ImportSpatialLayer(BestFitLevee);
            ImportSpatialLayer(ContourData);
            ImportSpatialLayer(DepressionMap);
            ImportSpatialLayer(DitchTrack);
            ImportSpatialLayer(DrainageMap);
            ImportSpatialLayer(LeveeTrack);
            ImportSpatialLayer(SurveyData);
            ImportSpatialLayers(DitchData);
            ImportSpatialLayers(DrainDesign);
        }

        protected override void DoExport(Stream stream, bool validate) {
            base.DoExport(stream, validate);
            ExportSpatialLayer(BestFitLevee);
            ExportSpatialLayer(ContourData);
            ExportSpatialLayer(DepressionMap);
            ExportSpatialLayer(DitchTrack);
            ExportSpatialLayer(DrainageMap);
            ExportSpatialLayer(LeveeTrack);
            ExportSpatialLayer(SurveyData);
            ExportSpatialLayers(DitchData);
            ExportSpatialLayers(DrainDesign);
        }

        protected override FileInfo[] GetAssociatedFiles() {
            var files = new List<FileInfo>(base.GetAssociatedFiles());
            MaintainState(delegate {
                files.AddRange(GetAssociatedFiles(BestFitLevee));
                files.AddRange(GetAssociatedFiles(ContourData));
                files.AddRange(GetAssociatedFiles(DepressionMap));
                files.AddRange(GetAssociatedFiles(DitchTrack));
                files.AddRange(GetAssociatedFiles(DrainageMap));
                files.AddRange(GetAssociatedFiles(LeveeTrack));
                files.AddRange(GetAssociatedFiles(SurveyData));
                files.AddRange(GetAssociatedFiles(DitchData));
                files.AddRange(GetAssociatedFiles(DrainDesign));
            });
            return files.ToArray();
        }

        protected override void SetData(SpatialCatalog5 catalog, bool isInternal) {
            Set(this, catalog, isInternal);
        }

        protected override void SetTargetStreamProperties(SpatialCatalog5 obj) {
            obj.SetRcdStreamProperties(Type, Encoding);
            obj.SetTargetStreamProperties(HostID, CardPath, CurrentDisplayInfo, FilePath, Name, CanImport, CanExport, CanValidate, ImportCreator, ExportCreator);
        }

        protected override void Cleanup() {
            if (_SpatialItems != null) {
                if ((_SpatialItems._BenchmarkElevation == null) && (_SpatialItems._BestFitLevee == null) && (_SpatialItems._ContourData == null) && (_SpatialItems._DepressionMap == null) && (_SpatialItems._DitchData == null) && (_SpatialItems._DitchTracks == null) && (_SpatialItems._DrainageMap == null) && (_SpatialItems._DrainDesign == null) && (string.IsNullOrEmpty(_SpatialItems.eridFieldRef)) && (_SpatialItems._LeveeTracks == null) && (_SpatialItems._SurveyData == null)) {
                      _SpatialItems = null;
                }
            }
        }

        protected override void SetModelData(DisplayInfo displayInfo) {
            foreach (var ditchData in _ditchData) {
                ditchData.FieldID = Field.ID;
            }
            foreach (var drainDesign in _drainDesigns) {
                drainDesign.FieldID = Field.ID;
            }
            if (DitchTrack != null) {
                DitchTrack.TrackData = DitchTrack.TrackData;
            }
            if (LeveeTrack != null) {
                LeveeTrack.TrackData = LeveeTrack.TrackData;
            }

            displayInfo = _previousDisplayInfo ?? CurrentDisplayInfo;
            CreateSpatialItemsIfNeeded();
            ModelUtil.CopyToArray<DitchDataType, IDitchData>(ref _SpatialItems._DitchData, _ditchData, DitchDataType.Create, true);
            _ditchData = ModelUtil.CreateList<IDitchData>(_SpatialItems._DitchData);
            ModelUtil.CopyToArray<BenchmarkDataType, IBenchmarkElevation>(ref _SpatialItems._BenchmarkElevation, _benchmarkElevations, BenchmarkDataType.Create, true);
            _benchmarkElevations = ModelUtil.CreateList<IBenchmarkElevation>(_SpatialItems._BenchmarkElevation);
            ModelUtil.CopyToArray<DrainDesignType, IDrainDesign>(ref _SpatialItems._DrainDesign, _drainDesigns, DrainDesignType.Create, true);
            _drainDesigns = ModelUtil.CreateList<IDrainDesign>(_SpatialItems._DrainDesign);
        }

        private void ValidateSpatialReferences(ICollection<string> errors) {
            if (_SpatialItems != null) {
                ModelUtil.ValidateReferences(_SpatialItems._BenchmarkElevation, errors);
                ModelUtil.ValidateReferences(_SpatialItems._DitchData, errors);
                ModelUtil.ValidateReferences(_SpatialItems._DrainDesign, errors);
                ModelUtil.ValidateReferences(_SpatialItems._BestFitLevee,  errors);
                ModelUtil.ValidateReferences(_SpatialItems._ContourData,   errors);
                ModelUtil.ValidateReferences(_SpatialItems._DepressionMap, errors);
                ModelUtil.ValidateReferences(_SpatialItems._DitchTracks,   errors);
                ModelUtil.ValidateReferences(_SpatialItems._DrainageMap,   errors);
                ModelUtil.ValidateReferences(_SpatialItems._LeveeTracks,   errors);
                ModelUtil.ValidateReferences(_SpatialItems._SurveyData,    errors);
            }
        }

        private void ValidateSetupReferences(ICollection<string> errors) {
            if (_Setup != null) {
                _Setup.ValidateReferences(errors);
                if (_field == null) {
                    errors.Add(ModelUtil.FormValidationError("ISurfaceWaterManagementStream", Strings.FieldIsMissingError));
                }
            }
        }

        private void SetSpatialReferences() {
            if (_SpatialItems != null) {
                if (_SpatialItems._BenchmarkElevation != null) {
                    ModelUtil.SetReferences(_SpatialItems._BenchmarkElevation);
                    _benchmarkElevations = new List<IBenchmarkElevation>(_SpatialItems._BenchmarkElevation);
                }
                if (_SpatialItems._BestFitLevee != null) {
                    _SpatialItems._BestFitLevee.SetReferences(this);
                }
                if (_SpatialItems._ContourData != null) {
                    _SpatialItems._ContourData.SetReferences(this);
                }
                if (_SpatialItems._DepressionMap != null) {
                    _SpatialItems._DepressionMap.SetReferences(this);
                }
                if (_SpatialItems._DitchData != null) {
                    foreach (var ditchData in _SpatialItems._DitchData) {
                        ditchData.SetReferences(this);
                    }
                    _ditchData = new List<IDitchData>(_SpatialItems._DitchData);
                }
                if (_SpatialItems._DitchTracks != null) {
                    _SpatialItems._DitchTracks.SetReferences(this);
                }
                if (_SpatialItems._DrainageMap != null) {
                    _SpatialItems._DrainageMap.SetReferences(this);
                }
                if (_SpatialItems._DrainDesign != null) {
                    foreach (var drainDesign in _SpatialItems._DrainDesign) {
                        drainDesign.SetReferences(this);
                    }
                    _drainDesigns = new List<IDrainDesign>(_SpatialItems._DrainDesign);
                }
                if (_SpatialItems._LeveeTracks != null) {
                    _SpatialItems._LeveeTracks.SetReferences(this);
                }
                if (_SpatialItems._SurveyData != null) {
                    _SpatialItems._SurveyData.SetReferences(this);
                }
            }
        }

        private void SetSetupReferences() {
            if (_Setup != null) {
                _Setup.SetReferences();
                if (_SpatialItems != null) {
                    _field = _Setup.FindField(new Guid(_SpatialItems.eridFieldRef));
                }
            }
        }

        private void CreateSpatialItemsIfNeeded() {
            if (_SpatialItems == null) {
                _SpatialItems = new SpatialCatalogSpatialItems3();
            }
        }

        private void SetFileSchemaContentVersion(DisplayInfo displayInfo) {
            var schemaBuilder = SchemaBuilder.GetInstance(displayInfo);
            _FileSchemaVersion = new FileSchemaContentVersionInfoType(
                    (BasicVersionInfoType)schemaBuilder.SurfaceWaterManagementVersion,
                    (BasicVersionInfoType)schemaBuilder.RepresentationSystemContentVersion,
                    (BasicVersionInfoType)schemaBuilder.UnitSystemContentVersion);
        }
    }
}
