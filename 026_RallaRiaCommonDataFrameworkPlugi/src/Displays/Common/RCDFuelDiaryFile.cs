// Written for 026 (xsd.exe's classes for the fuel diary file are missing): a machine's fuel diary
// (.bpf), an RCDFuelDiaryFile document holding the file's schema version, the writing application,
// the Setup, the machine's reference and the diary's ticket log blocks (tank level, engine hours and
// fuel amount of each ticket), read and written as an RcdStream.
namespace RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.DataModels.RCD.Displays.Common
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Linq;
    using System.Xml;
    using System.Xml.Schema;
    using System.Xml.Serialization;
    using RallaRia.CommonDataFramework.Plugins.RCD.Models;
    using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD;
    using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.ContractorDoc;
    using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Enums;
    using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Setup;
    using RallaRia.Representation.RepresentationSystem;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [Serializable]
    [DesignerCategory("code")]
    [XmlType(AnonymousType = true, Namespace = Namespace)]
    [XmlRoot("RCDFuelDiaryFile", Namespace = Namespace, IsNullable = false)]
    public class RCDFuelDiaryFile : RcdStream<RCDFuelDiaryFile>, IFuelDiaryStream
    {
        /// <summary>The namespace of the fuel diary file.</summary>
        public const string Namespace = "urn:schemas-rallaria-com:RCD:FuelDiaryFile";

        /// <summary>The prefix of the fuel diary's namespace.</summary>
        public const string Prefix = "rcdfuel";

        [XmlElement("FileSchemaVersion")]
        public FileSchemaContentVersionInfoType _FileSchemaVersion;

        [XmlElement("SourceApp")]
        public SourceAppVersionInfoType _SourceApp;

        [XmlElement("Setup")]
        public SetupType _Setup;

        [XmlElement("MachineRef")]
        public EntityReplicationRefType _MachineRef;

        [XmlElement("FieldRef")]
        public EntityReplicationRefType _FieldRef;

        [XmlElement("TicketLogBlock")]
        public RCDFuelDiaryFileTicketLogBlock[] _TicketLogBlock;

        private static readonly XmlSerializer XmlSerializer;
        private static readonly XmlSerializerNamespaces XmlSerializerNamespaces;
        private XmlSchemaSet _schemas;
        private IMachine _machine;
        private IField _field;

        static RCDFuelDiaryFile()
        {
            XmlSerializer = new XmlSerializer(typeof(RCDFuelDiaryFile));
            XmlSerializerNamespaces = new XmlSerializerNamespaces();
            XmlSerializerNamespaces.Add("bt", "urn:schemas-rallaria-com:BasicTypes");
            XmlSerializerNamespaces.Add(Prefix, Namespace);
            XmlSerializerNamespaces.Add(SetupFile.Prefix, RcdUtility.SetupNameSpace);
            XmlSerializerNamespaces.Add("rep", "urn:schemas-rallaria-com:Representation");
            XmlSerializerNamespaces.Add("unit", "urn:schemas-rallaria-com:UnitSystem");
        }

        public RCDFuelDiaryFile()
        {
        }

        public RCDFuelDiaryFile(Guid hostId, string cardPath, string filePath, FileStreamCreator importCreator, ExportFileStreamCreator exportCreator, RcdCardModelCreator cardModelCreator, GlobalVersionFile globalVersionFile, DisplayInfo currentDisplayInfo)
            : base(TargetStreamType.FuelDiary, hostId, cardPath, filePath, true, true, DefaultEncoding, importCreator, exportCreator, cardModelCreator, globalVersionFile, currentDisplayInfo)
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

        [XmlIgnore]
        public IMachine Machine
        {
            get { return _machine; }
        }

        [XmlIgnore]
        public IField Field
        {
            get { return _field; }
        }

        [XmlIgnore]
        public ISetup Setup
        {
            get { return _Setup; }
        }

        [XmlIgnore]
        public IList<IFuelDiaryLogBlock> LogBlocks
        {
            get { return ModelUtil.CreateList<IFuelDiaryLogBlock>(_TicketLogBlock ?? new RCDFuelDiaryFileTicketLogBlock[0]); }
        }

        public override void SetReferences()
        {
            if (_Setup == null)
            {
                return;
            }
            _Setup.SetReferences(_Setup);
            _machine = _MachineRef == null ? null : _Setup.FindMachine(EntityReplicationRefType.ExtractID(_MachineRef));
            _field = _FieldRef == null ? null : _Setup.FindField(EntityReplicationRefType.ExtractID(_FieldRef));
            foreach (var block in _TicketLogBlock ?? new RCDFuelDiaryFileTicketLogBlock[0])
            {
                block.SetReferences(_Setup);
            }
        }

        public override bool ValidateReferences(ICollection<string> errors)
        {
            if (_Setup != null)
            {
                _Setup.ValidateReferences(errors);
            }
            foreach (var block in _TicketLogBlock ?? new RCDFuelDiaryFileTicketLogBlock[0])
            {
                block.ValidateReferences(errors);
            }
            return errors.Count == 0;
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

        protected override void SetData(RCDFuelDiaryFile obj, bool isInternal)
        {
            _FileSchemaVersion = obj._FileSchemaVersion;
            _SourceApp = obj._SourceApp;
            _Setup = obj._Setup;
            _MachineRef = obj._MachineRef;
            _FieldRef = obj._FieldRef;
            _TicketLogBlock = obj._TicketLogBlock;
        }

        protected override void SetTargetStreamProperties(RCDFuelDiaryFile obj)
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
            _schemas = SchemaBuilder.GetInstance(displayInfo).BuildFuelDiarySchemas();
        }
    }

    /// <summary>
    /// One ticket of a fuel diary: its status and the machine's tank level, engine hours and fuel amount.
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [Serializable]
    [DesignerCategory("code")]
    [XmlType(AnonymousType = true, Namespace = RCDFuelDiaryFile.Namespace)]
    [TypeConverter(typeof(ExpandableObjectWithoutDisplayConverter))]
    public class RCDFuelDiaryFileTicketLogBlock : EntityReplicationType, IFuelDiaryLogBlock
    {
        public DefinedTypeRepresentationValue dtTicketStatus;

        public VariableRepresentationValueType vrTankLevel;

        public VariableRepresentationValueType vrEngineHours;

        public VariableRepresentationValueType vrFuelAmount;

        [XmlIgnore]
        public TicketStatus TicketStatus
        {
            get { return dtTicketStatus == null ? TicketStatus.New : GetTicketStatus(dtTicketStatus.value); }
        }

        [XmlIgnore]
        public VariableNumber TankLevel
        {
            get { return ModelUtil.CreateVariableNum(vrTankLevel); }
        }

        [XmlIgnore]
        public VariableNumber EngineHours
        {
            get { return ModelUtil.CreateVariableNum(vrEngineHours); }
        }

        [XmlIgnore]
        public VariableNumber FuelAmount
        {
            get { return ModelUtil.CreateVariableNum(vrFuelAmount); }
        }

        /// <summary>
        /// The ticket status that a dtTicketStatus value names (dtiNew, dtiModified, dtiDeleted, the
        /// TicketStatus names with the representation's dti prefix); any other name throws.
        /// </summary>
        internal static TicketStatus GetTicketStatus(string name)
        {
            switch (name)
            {
                case "dtiNew":
                    return TicketStatus.New;
                case "dtiModified":
                    return TicketStatus.Modified;
                case "dtiDeleted":
                    return TicketStatus.Deleted;
                default:
                    throw new NotSupportedException(name);
            }
        }
    }
}
