// Written for 026 (xsd.exe's class for the load file is missing): a load's .fdr file, an RCDLoadFile
// document holding the file's schema version, the writing application, the Setup it was recorded with
// and the load's identity (crop year, number, load name and destination references), read and written
// as an RcdStream.
namespace RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.DataModels.RCD.Displays.Common
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Xml;
    using System.Xml.Schema;
    using System.Xml.Serialization;
    using System.Xml.XPath;
    using RallaRia.CommonDataFramework.Plugins.RCD.Models;
    using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD;
    using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Enums;
    using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Log;
    using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Setup;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [Serializable]
    [DesignerCategory("code")]
    [XmlType(AnonymousType = true, Namespace = Namespace)]
    [XmlRoot("RCDLoadFile", Namespace = Namespace, IsNullable = false)]
    public class RCDLoadFile : RcdStream<RCDLoadFile>, ILoadStream
    {
        /// <summary>The namespace of the load file.</summary>
        public const string Namespace = "urn:schemas-rallaria-com:RCD:LogFile";

        /// <summary>The prefix of the load file's namespace in the XPath queries on its content.</summary>
        public const string Prefix = "rcdload";

        [XmlElement("FileSchemaVersion")]
        public FileSchemaContentVersionInfoType _FileSchemaVersion;

        [XmlElement("SourceApp")]
        public SourceAppVersionInfoType _SourceApp;

        [XmlElement("Setup")]
        public SetupType _Setup;

        [XmlElement("LoadIdentity")]
        public RecordedOperationTypeLoad _LoadIdentity;

        private static readonly XmlSerializer XmlSerializer;
        private static readonly XmlSerializerNamespaces XmlSerializerNamespaces;
        private XmlSchemaSet _schemas;

        static RCDLoadFile()
        {
            XmlSerializer = new XmlSerializer(typeof(RCDLoadFile));
            XmlSerializerNamespaces = new XmlSerializerNamespaces();
            XmlSerializerNamespaces.Add("bt", "urn:schemas-rallaria-com:BasicTypes");
            XmlSerializerNamespaces.Add(Prefix, Namespace);
            XmlSerializerNamespaces.Add(SetupFile.Prefix, RcdUtility.SetupNameSpace);
            XmlSerializerNamespaces.Add("rep", "urn:schemas-rallaria-com:Representation");
            XmlSerializerNamespaces.Add("unit", "urn:schemas-rallaria-com:UnitSystem");
        }

        public RCDLoadFile()
        {
        }

        public RCDLoadFile(Guid hostId, string cardPath, string filePath, FileStreamCreator importCreator, ExportFileStreamCreator exportCreator, RcdCardModelCreator cardModelCreator, GlobalVersionFile globalVersionFile, DisplayInfo currentDisplayInfo)
            : base(TargetStreamType.Load, hostId, cardPath, filePath, true, true, DefaultEncoding, importCreator, exportCreator, cardModelCreator, globalVersionFile, currentDisplayInfo)
        {
            SetSchemas(currentDisplayInfo);
        }

        [Browsable(false)]
        [XmlIgnore]
        internal static XmlQualifiedName[] QualifiedNamespaces
        {
            get { return XmlSerializerNamespaces.ToArray(); }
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

        /// <summary>The load's identity; its name and destination resolve against this file's Setup.</summary>
        [XmlIgnore]
        public RecordedOperationTypeLoad Load
        {
            get { return _LoadIdentity; }
        }

        [XmlIgnore]
        ILoad ILoadStream.Load
        {
            get { return _LoadIdentity; }
            set
            {
                ModelUtil.VerifyNotNull(value, "Load");
                _LoadIdentity = RecordedOperationTypeLoad.Create(value);
                if (value.Setup != null)
                {
                    _Setup = SetupType.Create(value.Setup, CurrentDisplayInfo);
                }
                _LoadIdentity.SetReferences(_Setup);
            }
        }

        [XmlIgnore]
        public int CropSeason
        {
            get { return _LoadIdentity == null ? 0 : _LoadIdentity.CropSeason; }
        }

        [XmlIgnore]
        public IUserDefinedTypeInstance LoadName
        {
            get { return _LoadIdentity == null ? null : _LoadIdentity.LoadName; }
        }

        [XmlIgnore]
        public IUserDefinedTypeInstance LoadDestination
        {
            get { return _LoadIdentity == null ? null : _LoadIdentity.LoadDestination; }
        }

        [XmlIgnore]
        public ISetup Setup
        {
            get { return _Setup; }
        }

        public override void SetReferences()
        {
            if (_Setup != null)
            {
                _Setup.SetReferences(_Setup);
            }
            if (_LoadIdentity != null)
            {
                _LoadIdentity.SetReferences(_Setup);
            }
        }

        public override bool ValidateReferences(ICollection<string> errors)
        {
            return _Setup == null || _Setup.ValidateReferences(errors);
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
            get { return _schemas; }
        }

        protected override void PrepareForBackwardExport(DisplayInfo displayInfo)
        {
            SetSchemas(displayInfo);
        }

        protected override void SetData(RCDLoadFile obj, bool isInternal)
        {
            _FileSchemaVersion = obj._FileSchemaVersion;
            _SourceApp = obj._SourceApp;
            _Setup = obj._Setup;
            _LoadIdentity = obj._LoadIdentity;
        }

        protected override void SetTargetStreamProperties(RCDLoadFile obj)
        {
            obj.SetRcdStreamProperties(Type, Encoding);
            obj.SetTargetStreamProperties(HostID, CardPath, CurrentDisplayInfo, FilePath, Name, CanImport, CanExport, CanValidate, ImportCreator, ExportCreator);
        }

        protected override void SetModelData(DisplayInfo displayInfo)
        {
            _FileSchemaVersion = SetupType.GetFileSchemaVersion(displayInfo ?? CurrentDisplayInfo);
        }

        protected override void Cleanup()
        {
        }

        private void SetSchemas(DisplayInfo displayInfo)
        {
            _FileSchemaVersion = SetupType.GetFileSchemaVersion(displayInfo);
            // The load file's schema is built together with the tank-fill calculator's, which includes it.
            _schemas = SchemaBuilder.GetInstance(displayInfo).BuildTankFillCalculatorFileSchemas();
        }
    }

    /// <summary>
    /// A load's identity as the load file (and an older log file's recorded operation) holds it: its ID,
    /// crop year and number, and the references to the user-defined type instances that name the load
    /// and its destination.
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [Serializable]
    [DesignerCategory("code")]
    [XmlType(AnonymousType = true, Namespace = RCDLoadFile.Namespace)]
    [TypeConverter(typeof(ExpandableObjectWithoutDisplayConverter))]
    public class RecordedOperationTypeLoad : ILoad
    {
        [XmlAttribute("id")]
        public string id;

        [XmlAttribute("cropYear")]
        public int cropYear;

        [XmlAttribute("loadNumber")]
        public int loadNumber;

        [XmlAttribute("loadNameRef")]
        public string loadNameRef;

        [XmlAttribute("loadDestinationRef")]
        public string loadDestinationRef;

        private ISetup _setup;
        private IUserDefinedTypeInstance _loadName;
        private IUserDefinedTypeInstance _loadDestination;

        public RecordedOperationTypeLoad()
        {
        }

        /// <summary>A load as older log files hold it, in a Load element of the recorded operation itself.</summary>
        public RecordedOperationTypeLoad(XPathNavigator load)
        {
            id = NullIfEmpty(load.GetAttribute("id", ""));
            int.TryParse(load.GetAttribute("cropYear", ""), out cropYear);
            int.TryParse(load.GetAttribute("loadNumber", ""), out loadNumber);
            loadNameRef = NullIfEmpty(load.GetAttribute("loadNameRef", ""));
            loadDestinationRef = NullIfEmpty(load.GetAttribute("loadDestinationRef", ""));
        }

        private static string NullIfEmpty(string value)
        {
            return String.IsNullOrEmpty(value) ? null : value;
        }

        internal static RecordedOperationTypeLoad Create(ILoad load)
        {
            var created = load as RecordedOperationTypeLoad;
            if (created != null)
            {
                return created;
            }
            return new RecordedOperationTypeLoad
            {
                id = ModelUtil.ConvertGuid(load.ID),
                cropYear = load.CropSeason,
                loadNumber = load.Number,
                loadNameRef = load.LoadNameID == Guid.Empty ? null : ModelUtil.ConvertGuid(load.LoadNameID),
                loadDestinationRef = load.LoadDestinationID == Guid.Empty ? null : ModelUtil.ConvertGuid(load.LoadDestinationID)
            };
        }

        [XmlIgnore]
        public Guid ID
        {
            get { return String.IsNullOrEmpty(id) ? Guid.Empty : new Guid(id); }
        }

        [XmlIgnore]
        public int Number
        {
            get { return loadNumber; }
        }

        [XmlIgnore]
        public string Name
        {
            get { return _loadName == null ? "" : _loadName.Name; }
        }

        [XmlIgnore]
        public bool IsResolved
        {
            get { return _setup != null; }
        }

        [XmlIgnore]
        public int CropSeason
        {
            get { return cropYear; }
        }

        [XmlIgnore]
        public Guid LoadNameID
        {
            get { return String.IsNullOrEmpty(loadNameRef) ? Guid.Empty : new Guid(loadNameRef); }
        }

        [XmlIgnore]
        public IUserDefinedTypeInstance LoadName
        {
            get { return _loadName; }
        }

        [XmlIgnore]
        public Guid LoadDestinationID
        {
            get { return String.IsNullOrEmpty(loadDestinationRef) ? Guid.Empty : new Guid(loadDestinationRef); }
        }

        [XmlIgnore]
        public IUserDefinedTypeInstance LoadDestination
        {
            get { return _loadDestination; }
        }

        [XmlIgnore]
        public ISetup Setup
        {
            get { return _setup; }
        }

        /// <summary>Resolves the load name and destination in the setup the load was recorded with.</summary>
        internal void SetReferences(SetupType setup)
        {
            _setup = setup;
            if (setup != null)
            {
                _loadName = LoadNameID == Guid.Empty ? null : setup.FindUserDefinedTypeInstance(LoadNameID);
                _loadDestination = LoadDestinationID == Guid.Empty ? null : setup.FindUserDefinedTypeInstance(LoadDestinationID);
            }
        }
    }
}
