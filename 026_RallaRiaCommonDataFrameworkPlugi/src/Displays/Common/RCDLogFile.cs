// Written for 026 (xsd.exe's class for the task log file is missing): a task log (.fdl), an RCDLogFile
// document holding its header (schema version, writing application, field and task references) and its
// log blocks (each a configuration block with the Setup, equipment and task region, and a data block),
// read and written as an RcdStream. The logged rows are binary, in the file of the same name with the
// extension .fdd beside it: ProcessSpatialLayers reads them through 027's LogBlockIterator, the n-th
// binary log block into the task region of the n-th XML log block, one point shape a row with the
// values of the navigation, meter and section columns that the configuration names.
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
    using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Log;
    using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Setup;
    using RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.DataModels.RCD.Xpath;
    using RallaRia.CommonDataFramework.Plugins.RCD.SpatialTools.Interfaces;
    using RallaRia.CommonDataFramework.Plugins.RCD.SpatialTools.Parsers.RCD.Log;
    using RallaRia.Representation.RepresentationSystem;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [Serializable]
    [DesignerCategory("code")]
    [XmlType(AnonymousType = true, Namespace = Namespace)]
    [XmlRoot("RCDLogFile", Namespace = Namespace, IsNullable = false)]
    public class RCDLogFile : RcdStream<RCDLogFile>, ILogStream
    {
        /// <summary>The namespace of the log file.</summary>
        public const string Namespace = "urn:schemas-rallaria-com:RCD:LogFile";

        /// <summary>The prefix of the log file's namespace in the XPath queries on its content.</summary>
        public const string Prefix = "rcdlog";

        /// <summary>The extension of the binary log data beside the log file.</summary>
        public const string BinaryExtension = ".fdd";

        [XmlElement("RCDLogHeader")]
        public RCDLogFileRCDLogHeader _RCDLogHeader;

        [XmlElement("RCDLogBlock")]
        public RCDLogFileRCDLogBlock[] _RCDLogBlock;

        [XmlAttribute("language")]
        public string language;

        private static readonly XmlSerializer XmlSerializer;
        private static readonly XmlSerializerNamespaces XmlSerializerNamespaces;
        private XmlSchemaSet _schemas;
        private IField _field;
        private ITask _task;
        private IJob _job;
        private LogBlockIterator _binaryIterator;
        private readonly List<FileInfo> _loadResolutionFiles = new List<FileInfo>();
        private readonly List<FileInfo> _tankFillCalculatorFiles = new List<FileInfo>();
        private readonly List<ITankFillCalculatorStream> _tankFillCalculatorStreams = new List<ITankFillCalculatorStream>();

        static RCDLogFile()
        {
            XmlSerializer = new XmlSerializer(typeof(RCDLogFile));
            XmlSerializerNamespaces = new XmlSerializerNamespaces();
            XmlSerializerNamespaces.Add("bt", "urn:schemas-rallaria-com:BasicTypes");
            XmlSerializerNamespaces.Add(Prefix, Namespace);
            XmlSerializerNamespaces.Add(SetupFile.Prefix, RcdUtility.SetupNameSpace);
            XmlSerializerNamespaces.Add("rep", "urn:schemas-rallaria-com:Representation");
            XmlSerializerNamespaces.Add("unit", "urn:schemas-rallaria-com:UnitSystem");
        }

        public RCDLogFile()
        {
        }

        public RCDLogFile(Guid hostId, string cardPath, string filePath, FileStreamCreator importCreator, ExportFileStreamCreator exportCreator, RcdCardModelCreator cardModelCreator, GlobalVersionFile globalVersionFile, DisplayInfo currentDisplayInfo)
            : base(TargetStreamType.Log, hostId, cardPath, filePath, true, true, DefaultEncoding, importCreator, exportCreator, cardModelCreator, globalVersionFile, currentDisplayInfo)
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
            get { return _RCDLogHeader == null ? null : _RCDLogHeader._FileSchemaVersion; }
        }

        [XmlIgnore]
        public override ISourceAppVersionInfo SourceAppVersion
        {
            get { return _RCDLogHeader == null ? null : _RCDLogHeader._SourceApp; }
            set { Header._SourceApp = (SourceAppVersionInfoType)value; }
        }

        [XmlIgnore]
        public IJob Job
        {
            get { return _job; }
        }

        [XmlIgnore]
        public ITask Task
        {
            get { return _task; }
        }

        [XmlIgnore]
        public IField Field
        {
            get { return _field; }
        }

        /// <summary>The Setup of the first log block (each block carries the Setup it was logged with).</summary>
        [XmlIgnore]
        public ISetup Setup
        {
            get
            {
                var block = (_RCDLogBlock ?? new RCDLogFileRCDLogBlock[0]).FirstOrDefault(b => b._ConfigBlock != null && b._ConfigBlock._Setup != null);
                return block == null ? null : block._ConfigBlock._Setup;
            }
        }

        [XmlIgnore]
        public string Language
        {
            get { return language ?? ""; }
        }

        [XmlIgnore]
        public IList<ILogBlock> LogBlocks
        {
            get { return ModelUtil.CreateList<ILogBlock>(_RCDLogBlock ?? new RCDLogFileRCDLogBlock[0]); }
        }

        [XmlIgnore]
        public IList<FileInfo> LoadResolutionFiles
        {
            get { return _loadResolutionFiles; }
        }

        [XmlIgnore]
        public IList<FileInfo> AssociatedTankFillCalculatorFiles
        {
            get { return _tankFillCalculatorFiles; }
        }

        [XmlIgnore]
        public IList<ITankFillCalculatorStream> AssociatedTankFillCalculatorStreams
        {
            get { return _tankFillCalculatorStreams; }
        }

        [XmlIgnore]
        public string BinaryFilePath
        {
            get { return FilePath == null ? null : Path.ChangeExtension(FilePath, BinaryExtension); }
        }

        /// <summary>A new iterator over the binary log blocks on each first use after a release.</summary>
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

        private RCDLogFileRCDLogHeader Header
        {
            get { return _RCDLogHeader ?? (_RCDLogHeader = new RCDLogFileRCDLogHeader()); }
        }

        public void ProcessSpatialLayers()
        {
            var blocks = _RCDLogBlock ?? new RCDLogFileRCDLogBlock[0];
            LogBlockIterator iterator = BinaryIterator;
            if (iterator == null)
            {
                return;
            }
            iterator.Reset();
            int index = 0;
            foreach (LogBlock binaryBlock in iterator)
            {
                if (index >= blocks.Length)
                {
                    break;
                }
                InitialBlockType config = blocks[index++]._ConfigBlock;
                if (config != null && config._LogTaskRegion != null)
                {
                    ProcessSpatialLayer(config, binaryBlock);
                }
            }
        }

        public void ReleaseSpatialLayers()
        {
            foreach (var block in _RCDLogBlock ?? new RCDLogFileRCDLogBlock[0])
            {
                if (block._ConfigBlock != null && block._ConfigBlock._LogTaskRegion != null)
                {
                    block._ConfigBlock._LogTaskRegion.SpatialLayer = null;
                }
            }
            CloseBinaryIterator();
        }

        public void Dispose()
        {
            Release();
        }

        public override void SetReferences()
        {
            var xpathUtil = IsExported ? CreateXpathUtil() : null;
            var cardModelType = CurrentDisplayInfo == null ? default(CardModelType) : CurrentDisplayInfo.CardModelType;
            foreach (var block in _RCDLogBlock ?? new RCDLogFileRCDLogBlock[0])
            {
                block.SetReferences(CardPath, cardModelType, xpathUtil, false);
            }
            ISetup setup = Setup;
            _field = setup == null || _RCDLogHeader == null || _RCDLogHeader._FieldRef == null ? null : setup.FindField(_RCDLogHeader.FieldID);
            _task = setup == null || _RCDLogHeader == null || _RCDLogHeader._TaskRef == null ? null : setup.FindTask(_RCDLogHeader.TaskID);
            _job = setup == null || _task == null || setup.Jobs == null ? null : setup.Jobs.FirstOrDefault(j => j.Task != null && j.Task.ID == _task.ID);
            _loadResolutionFiles.Clear();
            foreach (var operation in LogOperations())
            {
                var load = operation._LoadIdentityRef;
                if (load != null && !string.IsNullOrEmpty(load.FdrPath) && File.Exists(load.FdrPath))
                {
                    _loadResolutionFiles.Add(new FileInfo(load.FdrPath));
                }
            }
        }

        public override bool ValidateReferences(ICollection<string> errors)
        {
            foreach (var block in _RCDLogBlock ?? new RCDLogFileRCDLogBlock[0])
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

        protected override void SetData(RCDLogFile obj, bool isInternal)
        {
            _RCDLogHeader = obj._RCDLogHeader;
            _RCDLogBlock = obj._RCDLogBlock;
            language = obj.language;
        }

        protected override void SetTargetStreamProperties(RCDLogFile obj)
        {
            obj.SetRcdStreamProperties(Type, Encoding);
            obj.SetTargetStreamProperties(HostID, CardPath, CurrentDisplayInfo, FilePath, Name, CanImport, CanExport, CanValidate, ImportCreator, ExportCreator);
        }

        protected override void SetModelData(DisplayInfo displayInfo)
        {
            Header._FileSchemaVersion = SetupType.GetFileSchemaVersion(displayInfo ?? CurrentDisplayInfo);
        }

        protected override void Cleanup()
        {
            ReleaseSpatialLayers();
        }

        private IEnumerable<RecordedOperationType> LogOperations()
        {
            return (_RCDLogBlock ?? new RCDLogFileRCDLogBlock[0])
                .Where(b => b._ConfigBlock != null && b._ConfigBlock._LogTaskRegion != null && b._ConfigBlock._LogTaskRegion._Operation != null)
                .SelectMany(b => b._ConfigBlock._LogTaskRegion._Operation);
        }

        private LogXpathUtil CreateXpathUtil()
        {
            using (FileStream stream = ImportCreator(FilePath))
            {
                return new LogXpathUtil(stream);
            }
        }

        private void CloseBinaryIterator()
        {
            if (_binaryIterator != null)
            {
                _binaryIterator.Dispose();
                _binaryIterator = null;
            }
        }

        /// <summary>
        /// Builds the task region's point layer from one binary log block: the values of the active
        /// navigation reference's columns, then those of each meter and section, a point a data row.
        /// </summary>
        private static void ProcessSpatialLayer(InitialBlockType config, LogBlock binaryBlock)
        {
            InitialBlockTypeLogTaskRegion region = config._LogTaskRegion;
            region.InitializeSpatialLayer(null);
            var layer = (TaskRegionSpatialShapeLayer)region.SpatialLayer;
            LogBlockDefRow defRow = binaryBlock.DefinitionRow;
            var spatialMap = new Dictionary<string, SpatialValueMap>();

            var navRef = config.ActiveNavigationReference as InitialBlockTypeEquipmentConfigurationNavigationReference;
            if (navRef != null)
            {
                navRef.Latitude = AddNavigationValue(layer, defRow, navRef.LatitudeColumn, navRef.LatitudeRepresentation, spatialMap);
                navRef.Longitude = AddNavigationValue(layer, defRow, navRef.LongitudeColumn, navRef.LongitudeRepresentation, spatialMap);
                navRef.Heading = AddNavigationValue(layer, defRow, navRef.HeadingColumn, navRef.HeadingRepresentation, spatialMap);
                navRef.DeltaDistance = AddNavigationValue(layer, defRow, navRef.DeltaDistanceColumn, navRef.DeltaDistanceRepresentation, spatialMap);
                navRef.Elevation = AddNavigationValue(layer, defRow, navRef.ElevationColumn, navRef.ElevationRepresentation, spatialMap);
                navRef.GPSAccuracy = AddNavigationValue(layer, defRow, navRef.GPSAccuracyColumn, navRef.GPSAccuracyRepresentation, spatialMap);
                navRef.GPSVerticalAccuracy = AddNavigationValue(layer, defRow, navRef.GPSVerticalAccuracyColumn, navRef.GPSVerticalAccuracyRepresentation, spatialMap);
                var signalColumn = navRef.SignalTypeColumn;
                var signalRep = ModelUtil.GetDr(signalColumn);
                if (signalColumn != null && signalRep != null && defRow[signalColumn.ColumnId] != null)
                {
                    navRef.SignalType = layer.AddSpatialValueDefinedType(signalRep, null);
                    spatialMap[defRow[signalColumn.ColumnId].Name] = new SpatialValueMap(defRow[signalColumn.ColumnId].Name, navRef.SignalType);
                }
            }

            foreach (var equipment in config._EquipmentConfiguration ?? new InitialBlockTypeEquipmentConfiguration[0])
            {
                foreach (var meter in equipment._Meter ?? new InitialBlockTypeEquipmentConfigurationMeter[0])
                {
                    meter.AttachBinary(defRow, region, spatialMap);
                }
                foreach (var section in equipment._Section ?? new InitialBlockTypeEquipmentConfigurationSection[0])
                {
                    section.AttachBinary(defRow, region, spatialMap);
                }
            }

            string timeColumn = region.TimeColumnName;
            foreach (LogBlockDataRow row in binaryBlock.DataRows)
            {
                double latitude = navRef != null && navRef.Latitude != null ? row.GetDouble(defRow[navRef.LatitudeColumn.ColumnId].Name) : 0;
                double longitude = navRef != null && navRef.Longitude != null ? row.GetDouble(defRow[navRef.LongitudeColumn.ColumnId].Name) : 0;
                layer.AddXY(longitude, latitude);
                if (!string.IsNullOrEmpty(timeColumn) && defRow[timeColumn] != null)
                {
                    layer.Time = layer.StartTime.AddMilliseconds(row.GetDouble(timeColumn));
                }
                foreach (SpatialValueMap map in spatialMap.Values)
                {
                    SetValue(map.SpatialValue, row, map.BinaryColumnName);
                }
            }
            layer.CompleteQueuing();
        }

        private static ISpatialValueRepresentationNumber AddNavigationValue(TaskRegionSpatialShapeLayer layer, LogBlockDefRow defRow,
            RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Spatial.VariableRepresentationColumn column, VariableRepresentation representation,
            IDictionary<string, SpatialValueMap> spatialMap)
        {
            if (column == null || representation == null || defRow[column.ColumnId] == null)
            {
                return null;
            }
            var uom = ModelUtil.GetUom(column);
            ISpatialValueRepresentationNumber value = layer.AddSpatialValueRepresentationNumber(representation, uom, uom, null);
            string name = defRow[column.ColumnId].Name;
            spatialMap[name] = new SpatialValueMap(name, value);
            return value;
        }

        /// <summary>Puts a row's column value into the current shape's spatial value.</summary>
        internal static void SetValue(ISpatialValue spatialValue, LogBlockDataRow row, string columnName)
        {
            var number = spatialValue as ISpatialValueRepresentationNumber;
            var definedType = spatialValue as ISpatialValueDefinedType;
            if (number != null)
            {
                number.Value = new VariableNumber(number.VariableRepresentation, number.SourceUnitOfMeasure, row.GetDouble(columnName));
            }
            else if (definedType != null)
            {
                var member = definedType.DefinedRepresentation.EnumerationMembers[(int)row.GetDouble(columnName)];
                if (member != null)
                {
                    definedType.Value = new DefinedTypeValue(definedType.DefinedRepresentation, member);
                }
            }
        }

        private void SetSchemas(DisplayInfo displayInfo)
        {
            Header._FileSchemaVersion = SetupType.GetFileSchemaVersion(displayInfo);
            _schemas = SchemaBuilder.GetInstance(displayInfo).BuildLogFileSchemas();
        }
    }
}
