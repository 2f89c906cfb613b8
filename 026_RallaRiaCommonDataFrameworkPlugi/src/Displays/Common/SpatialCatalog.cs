namespace RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.DataModels.RCD.Displays.Common
{
    using System.CodeDom.Compiler;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.IO;
    using System.Xml.Schema;
    using System.Xml.Serialization;
    using RallaRia.CommonDataFramework.Plugins.RCD.Models;
    using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD;
    using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Enums;
    using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Spatial;
    using RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.DataModels.RCD.Displays.Converters;
    using RallaRia.Representation.RepresentationSystem;

    /// <remarks/>
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="urn:schemas-rallaria-com:RCD:SpatialCatalog")]
    [GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [XmlRootAttribute(Namespace="urn:schemas-rallaria-com:RCD:SpatialCatalog", IsNullable=false)]
    public class SpatialCatalog : RcdStream<SpatialCatalog>, IGlobalABCurveStream, IRcdStream, ITargetStream, IImport, IExport, IValidate, System.IDisposable {
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElement("FileSchemaVersion")]
        public FileSchemaContentVersionInfoType _FileSchemaVersion;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElement("SourceApp")]
        public SourceAppVersionInfoType _SourceApp;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlArray("SpatialItems")]
        [System.Xml.Serialization.XmlArrayItem("ABCurve", IsNullable=false)]
        public ABCurveType[] _SpatialItems;

        private const string ModelCategory = "Global AB Curve Stream Model";
        private const string XmlNamespace = "";

        private static readonly XmlSerializer XmlSerializer;
        private static readonly XmlSerializerNamespaces XmlSerializerNamespaces;
        private XmlSchemaSet XmlSchemaSet;
        private DisplayInfo _previousDisplayInfo;
        private IList<IABCurve> _abCurves = new List<IABCurve>();

        static SpatialCatalog() {
            XmlSerializer = new XmlSerializer(typeof(SpatialCatalog));
            XmlSerializerNamespaces = new XmlSerializerNamespaces();
            XmlSerializerNamespaces.Add("bt", "urn:schemas-rallaria-com:BasicTypes");
            XmlSerializerNamespaces.Add("rcdbase", "urn:schemas-rallaria-com:RCD:SpatialCatalog:Base");
            XmlSerializerNamespaces.Add("rep", "urn:schemas-rallaria-com:Representation");
            XmlSerializerNamespaces.Add("spatial", "urn:schemas-rallaria-com:SpatialTypes");
            XmlSerializerNamespaces.Add("unit", "urn:schemas-rallaria-com:UnitSystem");
        }

        public SpatialCatalog() {
        }

        public SpatialCatalog(System.Guid hostId, string cardPath, string filePath, FileStreamCreator importCreator, ExportFileStreamCreator exportCreator, RcdCardModelCreator cardModelCreator, GlobalVersionFile globalVersionFile, DisplayInfo currentDisplayInfo)
            : base(TargetStreamType.GlobalSpatialCatalog, hostId, cardPath, filePath, true, true, RcdStream<SpatialCatalog>.DefaultEncoding, importCreator, exportCreator, cardModelCreator, globalVersionFile, currentDisplayInfo) {
            SetFileSchemaContentVersion(currentDisplayInfo);
            XmlSchemaSet = SchemaBuilder.GetInstance(currentDisplayInfo).BuildSpatialCatalogSchemas();
        }

        [XmlIgnore]
        public override string Alias {
            get { return Strings.GlobalSpatialCatalogAlias; }
        }

        [XmlIgnore]
        public override IFileSchemaVersion FileSchemaVersion {
            get { return _FileSchemaVersion; }
        }

        [XmlIgnore]
        public override ISourceAppVersionInfo SourceAppVersion {
            get { return _SourceApp; }
            set { _SourceApp = (SourceAppVersionInfoType)value; }
        }

        [Category(ModelCategory)]
        [TypeConverterAttribute(typeof(CollectionConverter<IABCurve>))]
        [XmlIgnore]
        public IList<IABCurve> ABCurves {
            get { return _abCurves; }
            set {
                ModelUtil.VerifyNotNull(value, "ABCurves");
                _abCurves = value;
            }
        }

        [Browsable(false)]
        [XmlIgnore]
        internal static string Namespace {
            get { return XmlNamespace; }
        }

        protected override void PrepareForBackwardExport(DisplayInfo displayInfo) {
            _previousDisplayInfo = displayInfo;
            SetFileSchemaContentVersion(displayInfo);
            XmlSchemaSet = SchemaBuilder.GetInstance(displayInfo).BuildSpatialCatalogSchemas();
        }

        public override void SetReferences() {
            if (_SpatialItems == null) {
                return;
            }
            foreach (ABCurveType curve in _SpatialItems) {
                curve.SetReferences((IGlobalABCurveStream)this);
            }
            _abCurves = new List<IABCurve>(_SpatialItems);
        }

        public override bool ValidateReferences(ICollection<string> errors) {
            IEntityProcessor[] items = _SpatialItems;
            ModelUtil.ValidateReferences(items, errors);
            return errors.Count == 0;
        }

        public override void Release() {
            base.Release();
            _FileSchemaVersion = null;
            _SourceApp = null;
            _SpatialItems = null;
        }

        public override void SetSpatialReferences(IExtendedTargetStream stream) {
            IGlobalABCurveStream curveStream = stream as IGlobalABCurveStream;
            if (curveStream == null) {
                return;
            }
            ABCurves = curveStream.ABCurves;
        }

        internal static void Set(SpatialCatalog toSet, SpatialCatalog toCopy) {
            toSet._abCurves = toCopy._abCurves;
            toSet._SpatialItems = toCopy._SpatialItems;
            toSet._FileSchemaVersion = toCopy._FileSchemaVersion;
            toSet._SourceApp = toCopy._SourceApp;
        }

        protected override XmlSerializer Serializer {
            get { return XmlSerializer; }
        }

        protected override XmlSerializerNamespaces Namespaces {
            get { return XmlSerializerNamespaces; }
        }

        protected override XmlSchemaSet Schemas {
            get { return XmlSchemaSet; }
        }

        protected override void DoCopy(string cardPath, bool overwrite) {
            MaintainState(new TargetStream.MethodInvoker(() => this.CopySpatialItems<IABCurve>(ABCurves, cardPath, overwrite)));
            base.DoCopy(cardPath, overwrite);
        }

        protected override void DoDelete() {
            MaintainState(new TargetStream.MethodInvoker(() => this.DeleteSpatialItems<IABCurve>(ABCurves)));
            base.DoDelete();
        }

        protected override void DoExport(Stream stream, bool validate) {
            base.DoExport(stream, validate);
            this.ExportSpatialLayers<IABCurve>(ABCurves);
        }

        protected override void DoImport(Stream stream, bool validate, bool isInternal) {
            base.DoImport(stream, validate, isInternal);
            this.ImportSpatialLayers<IABCurve>(ABCurves);
        }

        protected override FileInfo[] GetAssociatedFiles() {
            List<FileInfo> infos = new List<FileInfo>(base.GetAssociatedFiles());
            MaintainState(new TargetStream.MethodInvoker(() => infos.AddRange(this.GetAssociatedFiles<IABCurve>(ABCurves))));
            return infos.ToArray();
        }

        protected override void SetData(SpatialCatalog catalog, bool isInternal) {
            Set(this, catalog);
        }

        protected override void SetTargetStreamProperties(SpatialCatalog obj) {
            obj.SetRcdStreamProperties(Type, Encoding);
            obj.SetTargetStreamProperties(HostID, CardPath, CurrentDisplayInfo, FilePath, Name, CanImport, CanExport, CanValidate, ImportCreator, ExportCreator);
        }

        protected override void SetModelData(DisplayInfo displayInfo) {
            displayInfo = _previousDisplayInfo ?? CurrentDisplayInfo;
            SpatialCatalogConverter.GetConverter(displayInfo).Set(ABCurves);
            ModelUtil.CopyToArray<ABCurveType, IABCurve>(ref _SpatialItems, _abCurves, new ModelUtil.TypeCreator<IABCurve, ABCurveType>(ABCurveType.Create), true);
            IABCurve[] curves = _SpatialItems;
            _abCurves = ModelUtil.CreateList<IABCurve>(curves);
        }

        protected override void Cleanup() {
        }

        private void SetFileSchemaContentVersion(DisplayInfo displayInfo) {
            SchemaBuilder schemaBuilder = SchemaBuilder.GetInstance(displayInfo);
            _FileSchemaVersion = new FileSchemaContentVersionInfoType((BasicVersionInfoType)schemaBuilder.ABCurvesGlobalVersion, (BasicVersionInfoType)schemaBuilder.RepresentationSystemContentVersion, (BasicVersionInfoType)schemaBuilder.UnitSystemContentVersion);
        }
    }

    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(SourceAppVersionInfoType))]
    [System.ComponentModel.TypeConverterAttribute(typeof(ExpandableObjectWithoutDisplayConverter))]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:schemas-rallaria-com:BasicTypes")]
    [GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    public class VersionInfoType : BasicVersionInfoType, IBuildVersionInfo, IVersionInfo {
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int build;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int revision;

        public VersionInfoType() {
        }

        public VersionInfoType(int major, int minor, int buildVersion, int rev) : base(major, minor) {
            build = buildVersion;
            revision = rev;
        }

        [XmlIgnore]
        public int Build {
            get { return build; }
        }

        [XmlIgnore]
        public int Revision {
            get { return revision; }
        }
    }

    /// <remarks/>
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:schemas-rallaria-com:BasicTypes")]
    [GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    public class SourceAppVersionInfoType : VersionInfoType, ISourceAppVersionInfo, IBuildVersionInfo, IVersionInfo {
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string nameSourceApp;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string uuidSourceApp;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string uuidSourceAppNode;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string uuidSession;

        public SourceAppVersionInfoType() {
        }

        public SourceAppVersionInfoType(int major, int minor, int build, int revision, string name, System.Guid id, System.Guid nodeID, System.Guid sessionID) : base(major, minor, build, revision) {
            nameSourceApp = name;
            uuidSourceApp = ModelUtil.ConvertGuid(id);
            uuidSourceAppNode = ModelUtil.ConvertGuid(nodeID);
            uuidSession = ModelUtil.ConvertGuid(sessionID);
        }

        [Browsable(false)]
        [XmlIgnore]
        public string Name {
            get { return nameSourceApp; }
        }

        [XmlIgnore]
        public System.Guid ID {
            get {
                if (string.IsNullOrEmpty(uuidSourceApp)) {
                    return System.Guid.Empty;
                }
                return new System.Guid(uuidSourceApp);
            }
        }

        [DisplayName("Node ID")]
        [XmlIgnore]
        public System.Guid NodeID {
            get {
                if (string.IsNullOrEmpty(uuidSourceAppNode)) {
                    return System.Guid.Empty;
                }
                return new System.Guid(uuidSourceAppNode);
            }
        }

        [DisplayName("Session ID")]
        [XmlIgnore]
        public System.Guid SessionID {
            get {
                if (string.IsNullOrEmpty(uuidSession)) {
                    return System.Guid.Empty;
                }
                return new System.Guid(uuidSession);
            }
        }
    }

    /// <remarks/>
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:schemas-rallaria-com:Representation")]
    [GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [XmlRootAttribute("VariableRepresentationValue", Namespace="urn:schemas-rallaria-com:Representation", IsNullable=false)]
    public class VariableRepresentationValueType {
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double value;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string sourceUOM;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string variableRepresentation;
    }


    /// <remarks/>
    [System.SerializableAttribute()]
    [System.ComponentModel.TypeConverterAttribute(typeof(ExpandableObjectWithoutDisplayConverter))]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:schemas-rallaria-com:SpatialTypes")]
    [GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    public class Point : ISpatialPoint, IEntityProcessor {
        
        /// <remarks/>
        public VariableRepresentationValueType vrLatitude;
        
        /// <remarks/>
        public VariableRepresentationValueType vrLongitude;

        public Point() {
        }

        public Point(VariableNumber lon, VariableNumber lat) {
            ModelUtil.VerifyNotNull(lon, "lon");
            ModelUtil.VerifyNotNull(lat, "lat");
            ModelUtil.SetType(ref vrLongitude, lon);
            ModelUtil.SetType(ref vrLatitude, lat);
        }

        [TypeConverterAttribute(typeof(ExpandableObjectWithoutDisplayConverter))]
        [XmlIgnore]
        public VariableNumber Latitude {
            get { return ModelUtil.CreateVariableNum(vrLatitude); }
            set { ModelUtil.SetType(ref vrLatitude, value); }
        }

        [TypeConverterAttribute(typeof(ExpandableObjectWithoutDisplayConverter))]
        [XmlIgnore]
        public VariableNumber Longitude {
            get { return ModelUtil.CreateVariableNum(vrLongitude); }
            set { ModelUtil.SetType(ref vrLongitude, value); }
        }

        public void SetReferences() {
            ModelUtil.ClearNamespace(vrLatitude);
            ModelUtil.ClearNamespace(vrLongitude);
        }

        public bool ValidateReferences(ICollection<string> errors) {
            return true;
        }

        internal static void Set(Point toSet, Point toCopy) {
            toSet.vrLatitude = toCopy.vrLatitude;
            toSet.vrLongitude = toCopy.vrLongitude;
        }

        internal static Point Create(ISpatialPoint point) {
            Point copy = new Point();
            Set(copy, (Point)point);
            return copy;
        }
    }

    /// <remarks/>
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute("MBR", Namespace="urn:schemas-rallaria-com:SpatialTypes")]
    [GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [XmlRootAttribute("MBR", Namespace="urn:schemas-rallaria-com:SpatialTypes", IsNullable=false)]
    public class MBRType : IMBR, IEntityProcessor {
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string variableRepresentation;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string uomSource;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string uomTarget;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double north;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double south;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double east;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double west;

        internal const string ArcDegUnit = "arcdeg";

        public MBRType() {
        }

        public MBRType(string sourceUOM, string targetUOM, double n, double s, double e, double w) {
            uomSource = sourceUOM;
            uomTarget = targetUOM;
            north = n;
            south = s;
            east = e;
            west = w;
        }

        [XmlIgnore]
        public string SourceUOM {
            get { return uomSource; }
        }

        [XmlIgnore]
        public string TargetUOM {
            get { return uomTarget; }
        }

        [XmlIgnore]
        public double North {
            get { return north; }
            set { north = value; }
        }

        [XmlIgnore]
        public double East {
            get { return east; }
            set { east = value; }
        }

        [XmlIgnore]
        public double South {
            get { return south; }
            set { south = value; }
        }

        [XmlIgnore]
        public double West {
            get { return west; }
            set { west = value; }
        }

        public static bool IsValid(IMBR mbr) {
            return mbr != null && mbr.North != 0d && mbr.South != 0d && mbr.East != 0d && mbr.West != 0d;
        }

        internal static MBRType Create(IMBR mbr) {
            return (MBRType)((MBRType)mbr).MemberwiseClone();
        }

        public void SetReferences() {
            ModelUtil.ClearNamespace(ref variableRepresentation);
        }

        public bool ValidateReferences(ICollection<string> errors) {
            if (uomSource != ArcDegUnit) {
                errors.Add(ModelUtil.FormValidationError("IMBR", string.Format(Strings.InvalidUnitErrorFmt, uomSource, ArcDegUnit)));
                return false;
            }
            if (!string.IsNullOrEmpty(uomTarget) && uomTarget != ArcDegUnit) {
                errors.Add(ModelUtil.FormValidationError("IMBR", string.Format(Strings.InvalidUnitErrorFmt, uomTarget, ArcDegUnit)));
                return false;
            }
            return true;
        }
    }

    /// <remarks/>
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:schemas-rallaria-com:RCD:SpatialCatalog:Base")]
    [GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    public class TramLineAttributeType : ITramLineAttribute {
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        [DefaultValue(0)]
        public int offset;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        [DefaultValue(typeof(uint), "1")]
        public uint spacing;

        public TramLineAttributeType() {
            this.offset = 0;
            spacing = 1;
        }

        [XmlIgnore]
        public int TramOffset {
            get { return offset; }
            set { offset = value; }
        }

        [XmlIgnore]
        public int TramSpacing {
            get { return (int)spacing; }
            set {
                if (value < 0) {
                    throw new System.ArgumentOutOfRangeException("value");
                }
                spacing = (uint)value;
            }
        }

        internal static TramLineAttributeType Create(ITramLineAttribute tramLineAttributeType) {
            TramLineAttributeType tramLine = tramLineAttributeType as TramLineAttributeType;
            if (tramLine == null) {
                return ModelUtil.CreateShallowCopy<TramLineAttributeType>(tramLineAttributeType);
            }
            return (TramLineAttributeType)tramLine.MemberwiseClone();
        }
    }
}
