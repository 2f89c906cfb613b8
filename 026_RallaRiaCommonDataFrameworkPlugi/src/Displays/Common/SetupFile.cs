// Written for 026 (xsd.exe's class for the setup file is missing): the card's setup file, a SetupFile
// document holding the file's schema version, the writing application and the Setup (clients, farms,
// fields, products, equipment ...), read and written as an RcdStream.
namespace RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.DataModels.RCD.Displays.Common
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Xml;
    using System.Xml.Schema;
    using System.Xml.Serialization;
    using RallaRia.CommonDataFramework.Plugins.RCD.Models;
    using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD;
    using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Enums;
    using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Setup;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [Serializable]
    [DesignerCategory("code")]
    [XmlType(AnonymousType = true, Namespace = RcdUtility.SetupNameSpace)]
    [XmlRoot("SetupFile", Namespace = RcdUtility.SetupNameSpace, IsNullable = false)]
    public class SetupFile : RcdStream<SetupFile>, ISetupStream
    {
        /// <summary>The prefix of the setup namespace in the XPath queries on setup content.</summary>
        public const string Prefix = "rcdsetup";

        [XmlElement("FileSchemaVersion")]
        public FileSchemaContentVersionInfoType _FileSchemaVersion;

        [XmlElement("SourceApp")]
        public SourceAppVersionInfoType _SourceApp;

        [XmlElement("Setup")]
        public SetupType _Setup;

        private static readonly XmlSerializer XmlSerializer;
        private static readonly XmlSerializerNamespaces XmlSerializerNamespaces;
        private XmlSchemaSet _schemas;

        static SetupFile()
        {
            XmlSerializer = new XmlSerializer(typeof(SetupFile));
            XmlSerializerNamespaces = new XmlSerializerNamespaces();
            XmlSerializerNamespaces.Add("bt", "urn:schemas-rallaria-com:BasicTypes");
            XmlSerializerNamespaces.Add(Prefix, RcdUtility.SetupNameSpace);
            XmlSerializerNamespaces.Add("rep", "urn:schemas-rallaria-com:Representation");
            XmlSerializerNamespaces.Add("spatial", "urn:schemas-rallaria-com:SpatialTypes");
            XmlSerializerNamespaces.Add("unit", "urn:schemas-rallaria-com:UnitSystem");
        }

        public SetupFile()
        {
        }

        public SetupFile(Guid hostId, string cardPath, string filePath, FileStreamCreator importCreator, ExportFileStreamCreator exportCreator, RcdCardModelCreator cardModelCreator, GlobalVersionFile globalVersionFile, DisplayInfo currentDisplayInfo)
            : base(TargetStreamType.Setup, hostId, cardPath, filePath, true, true, DefaultEncoding, importCreator, exportCreator, cardModelCreator, globalVersionFile, currentDisplayInfo)
        {
            _Setup = new SetupType(currentDisplayInfo);
            // A new setup file is written by the host: its application is the host, of no version yet.
            _SourceApp = new SourceAppVersionInfoType(0, 0, 0, 0, string.Empty, hostId, Guid.Empty, Guid.Empty);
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
        public ISetup Setup
        {
            get { return _Setup; }
            set
            {
                ModelUtil.VerifyNotNull(value, "Setup");
                _Setup = SetupType.Create(value, CurrentDisplayInfo);
            }
        }

        public override void SetReferences()
        {
            if (_Setup != null)
            {
                _Setup.SetReferences(_Setup);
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

        protected override void SetData(SetupFile obj, bool isInternal)
        {
            _FileSchemaVersion = obj._FileSchemaVersion;
            _SourceApp = obj._SourceApp;
            _Setup = obj._Setup;
        }

        protected override void SetTargetStreamProperties(SetupFile obj)
        {
            obj.SetRcdStreamProperties(Type, Encoding);
            obj.SetTargetStreamProperties(HostID, CardPath, CurrentDisplayInfo, FilePath, Name, CanImport, CanExport, CanValidate, ImportCreator, ExportCreator);
        }

        protected override void SetModelData(DisplayInfo displayInfo)
        {
            _FileSchemaVersion = SetupType.GetFileSchemaVersion(displayInfo ?? CurrentDisplayInfo);
            if (_Setup != null)
            {
                // A comment set on a field after the setup was given is written as the display takes it.
                Converters.SetupConverter.GetConverter(displayInfo ?? CurrentDisplayInfo).Set(_Setup.Fields);
            }
        }

        protected override void Cleanup()
        {
        }

        private void SetSchemas(DisplayInfo displayInfo)
        {
            _FileSchemaVersion = SetupType.GetFileSchemaVersion(displayInfo);
            _schemas = SchemaBuilder.GetInstance(displayInfo).BuildSetupSchemas();
        }
    }
}
