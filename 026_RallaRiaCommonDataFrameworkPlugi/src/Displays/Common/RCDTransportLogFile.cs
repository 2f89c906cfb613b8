// Written for 026 (xsd.exe's class for the transport log file is missing): a transport log (.bpt), an
// RCDTransportLogFile document holding the file's schema version, the writing application, the machine's
// reference and the transport log blocks (configuration with the Setup, the session configuration and the
// ticket; data block), read and written as an RcdStream. A block without a session configuration keeps
// the one before it. The logged rows are binary, in the file of the same name with the extension .fdd
// beside it: ProcessSpatialLayers reads them through 027's LogBlockIterator, the n-th binary log block
// into the n-th XML log block's point layer, with the navigation and meter columns' values.
namespace RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.DataModels.RCD.Displays.Common
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.IO;
    using System.Linq;
    using System.Xml;
    using System.Xml.Schema;
    using System.Xml.Serialization;
    using RallaRia.CommonDataFramework.Plugins.RCD.Models;
    using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD;
    using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.ContractorDoc;
    using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Enums;
    using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Setup;
    using RallaRia.CommonDataFramework.Plugins.RCD.SpatialTools.Interfaces;
    using RallaRia.CommonDataFramework.Plugins.RCD.SpatialTools.Parsers.RCD.Log;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [Serializable]
    [DesignerCategory("code")]
    [XmlType(AnonymousType = true, Namespace = Namespace)]
    [XmlRoot("RCDTransportLogFile", Namespace = Namespace, IsNullable = false)]
    public class RCDTransportLogFile : RcdStream<RCDTransportLogFile>, ITransportLogStream
    {
        /// <summary>The namespace of the transport log file.</summary>
        public const string Namespace = "urn:schemas-rallaria-com:RCD:TransportLogFile";

        /// <summary>The prefix of the transport log's namespace.</summary>
        public const string Prefix = "rcdtransport";

        [XmlElement("FileSchemaVersion")]
        public FileSchemaContentVersionInfoType _FileSchemaVersion;

        [XmlElement("SourceApp")]
        public SourceAppVersionInfoType _SourceApp;

        [XmlElement("MachineRef")]
        public EntityReplicationRefType _MachineRef;

        [XmlElement("RCDTransportLogBlock")]
        public RCDTransportLogFileRCDTransportLogBlock[] _RCDTransportLogBlock;

        private static readonly XmlSerializer XmlSerializer;
        private static readonly XmlSerializerNamespaces XmlSerializerNamespaces;
        private XmlSchemaSet _schemas;
        private IMachine _machine;
        private ITransportLogSessionConfig _sessionConfig;
        private LogBlockIterator _binaryIterator;

        static RCDTransportLogFile()
        {
            XmlSerializer = new XmlSerializer(typeof(RCDTransportLogFile));
            XmlSerializerNamespaces = new XmlSerializerNamespaces();
            XmlSerializerNamespaces.Add("bt", "urn:schemas-rallaria-com:BasicTypes");
            XmlSerializerNamespaces.Add(Prefix, Namespace);
            XmlSerializerNamespaces.Add(SetupFile.Prefix, RcdUtility.SetupNameSpace);
            XmlSerializerNamespaces.Add("rep", "urn:schemas-rallaria-com:Representation");
            XmlSerializerNamespaces.Add("spatial", "urn:schemas-rallaria-com:SpatialTypes");
            XmlSerializerNamespaces.Add("unit", "urn:schemas-rallaria-com:UnitSystem");
        }

        public RCDTransportLogFile()
        {
        }

        public RCDTransportLogFile(Guid hostId, string cardPath, string filePath, FileStreamCreator importCreator, ExportFileStreamCreator exportCreator, RcdCardModelCreator cardModelCreator, GlobalVersionFile globalVersionFile, DisplayInfo currentDisplayInfo)
            : base(TargetStreamType.Transport, hostId, cardPath, filePath, true, true, DefaultEncoding, importCreator, exportCreator, cardModelCreator, globalVersionFile, currentDisplayInfo)
        {
            SetSchemas(currentDisplayInfo);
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
        public Guid SessionID
        {
            get { return _sessionConfig == null ? Guid.Empty : _sessionConfig.ID; }
        }

        [XmlIgnore]
        public IMachine Machine
        {
            get { return _machine; }
        }

        [XmlIgnore]
        public ITransportLogSessionConfig SessionConfig
        {
            get { return _sessionConfig; }
        }

        [XmlIgnore]
        public IList<ITransportLogBlock> LogBlocks
        {
            get { return ModelUtil.CreateList<ITransportLogBlock>(Blocks); }
        }

        /// <summary>The binary log data beside the transport log (its name with the extension .fdd).</summary>
        [XmlIgnore]
        public string BinaryFilePath
        {
            get { return FilePath == null ? null : Path.ChangeExtension(FilePath, RCDLogFile.BinaryExtension); }
        }

        [XmlIgnore]
        public LogBlockIterator BinaryIterator
        {
            get
            {
                if (_binaryIterator == null && File.Exists(BinaryFilePath))
                {
                    _binaryIterator = new LogFileParser(BinaryFilePath).Parse();
                }
                return _binaryIterator;
            }
        }

        private RCDTransportLogFileRCDTransportLogBlock[] Blocks
        {
            get { return _RCDTransportLogBlock ?? new RCDTransportLogFileRCDTransportLogBlock[0]; }
        }

        public void ProcessSpatialLayers()
        {
            ProcessSpatialLayers(null);
        }

        public void ProcessSpatialLayers(Delegates.TaskStatusUpdater statusUpdater)
        {
            LogBlockIterator iterator = BinaryIterator;
            if (iterator == null)
            {
                return;
            }
            iterator.Reset();
            var blocks = Blocks;
            int index = 0;
            foreach (LogBlock binaryBlock in iterator)
            {
                if (index >= blocks.Length)
                {
                    break;
                }
                ProcessSpatialLayer(blocks[index++], binaryBlock);
            }
        }

        public override void SetReferences()
        {
            RCDTransportLogFileRCDTransportLogBlockConfigBlockTransportSessionConfig sessionConfig = null;
            ISetup firstSetup = null;
            foreach (var block in Blocks)
            {
                var config = block._ConfigBlock;
                if (config != null)
                {
                    config.SetReferences();
                    firstSetup = firstSetup ?? config._Setup;
                    if (config._TransportSessionConfig != null)
                    {
                        sessionConfig = config._TransportSessionConfig;
                        sessionConfig.SetReferences(config._Setup);
                    }
                }
                if (sessionConfig != null)
                {
                    block.SetReferences(sessionConfig);
                }
            }
            _sessionConfig = Blocks.Select(b => b._ConfigBlock == null ? null : b._ConfigBlock._TransportSessionConfig).FirstOrDefault(c => c != null);
            _machine = _MachineRef == null || firstSetup == null ? null : firstSetup.FindMachine(EntityReplicationRefType.ExtractID(_MachineRef));
        }

        public override bool ValidateReferences(ICollection<string> errors)
        {
            foreach (var block in Blocks)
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

        protected override void SetData(RCDTransportLogFile obj, bool isInternal)
        {
            _FileSchemaVersion = obj._FileSchemaVersion;
            _SourceApp = obj._SourceApp;
            _MachineRef = obj._MachineRef;
            _RCDTransportLogBlock = obj._RCDTransportLogBlock;
        }

        protected override void SetTargetStreamProperties(RCDTransportLogFile obj)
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
            if (_binaryIterator != null)
            {
                _binaryIterator.Dispose();
                _binaryIterator = null;
            }
        }

        /// <summary>
        /// Fills one block's point layer from its binary log block: the position of the session's active
        /// navigation reference and the values of the meters' measured columns, a point a data row.
        /// </summary>
        private static void ProcessSpatialLayer(RCDTransportLogFileRCDTransportLogBlock block, LogBlock binaryBlock)
        {
            var layer = block.SpatialLayer as TransportLogBlockSpatialShapeLayer;
            if (layer == null)
            {
                return;
            }
            var navRef = block.ActiveNavigationReference;
            layer.Initialize(navRef);
            LogBlockDefRow defRow = binaryBlock.DefinitionRow;
            var spatialMap = new Dictionary<string, ISpatialValue>();
            foreach (var meter in block.Meters.OfType<RCDTransportLogFileRCDTransportLogBlockConfigBlockTransportSessionConfigMeterConfig>())
            {
                meter.AttachBinary(defRow, block, spatialMap);
            }
            string latitude = navRef == null || navRef.LatitudeColumn == null || defRow[navRef.LatitudeColumn.ColumnId] == null ? null : defRow[navRef.LatitudeColumn.ColumnId].Name;
            string longitude = navRef == null || navRef.LongitudeColumn == null || defRow[navRef.LongitudeColumn.ColumnId] == null ? null : defRow[navRef.LongitudeColumn.ColumnId].Name;
            string timeColumn = block.SessionConfig == null ? null : block.SessionConfig.TimeColumnName;
            foreach (LogBlockDataRow row in binaryBlock.DataRows)
            {
                layer.AddXY(longitude == null ? 0 : row.GetDouble(longitude), latitude == null ? 0 : row.GetDouble(latitude));
                if (!string.IsNullOrEmpty(timeColumn) && defRow[timeColumn] != null)
                {
                    layer.SpatialValueTime.Value = new RallaRia.Representation.UnitSystem.BaseNumber(layer.SpatialValueTime.SourceUnitOfMeasure, row.GetDouble(timeColumn));
                }
                foreach (var entry in spatialMap)
                {
                    RCDLogFile.SetValue(entry.Value, row, entry.Key);
                }
            }
            layer.CompleteQueuing();
        }

        private void SetSchemas(DisplayInfo displayInfo)
        {
            _FileSchemaVersion = SetupType.GetFileSchemaVersion(displayInfo);
            _schemas = SchemaBuilder.GetInstance(displayInfo).BuildTransportLogFileSchemas();
        }
    }
}
