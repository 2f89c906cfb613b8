namespace RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.DataModels.RCD.Displays.Common
{
    using System;
    using System.CodeDom.Compiler;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.IO;
    using System.Xml;
    using System.Xml.Schema;
    using System.Xml.Serialization;
    using RallaRia.CommonDataFramework.Plugins.RCD.Core;
    using RallaRia.CommonDataFramework.Plugins.RCD.Models;
    using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD;
    using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Enums;
    using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Setup;
    using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Spatial;
    using RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.DataModels.RCD.Xpath;
    using RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.DataModels.RCD.XmlConverter;
    [Serializable]
    [GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(AnonymousType = true, Namespace = "urn:schemas-rallaria-com:RCD:SpatialCatalog:FieldFlags")]
    [XmlRootAttribute("SpatialCatalog", Namespace = "urn:schemas-rallaria-com:RCD:SpatialCatalog:FieldFlags", IsNullable = false)]
    public class SpatialCatalog4 : RcdStream<SpatialCatalog4>, IFieldFlagStream
    {
        [XmlElement("FileSchemaVersion")]
        public FileSchemaContentVersionInfoType _FileSchemaVersion;
        
        [XmlElement("SourceApp")]
        public SourceAppVersionInfoType _SourceApp;
        
        [XmlElement("Setup")]
        public SetupType _Setup;
        
        [XmlElement("SpatialItems")]
        public SpatialCatalogSpatialItems2 _SpatialItems;

        private const string ModelCategory = "Field Flag Stream Model";

        private const string XmlNamespace = "rcdscfldflag";
        
        private static readonly XmlSerializer XmlSerializer ;

        private static readonly XmlSerializerNamespaces XmlNamespaces;

        static SpatialCatalog4()
        {
            XmlSerializer = new XmlSerializer(typeof(SpatialCatalog4));

            XmlNamespaces = new XmlSerializerNamespaces();
            XmlNamespaces.Add("spatial", "urn:schemas-rallaria-com:SpatialTypes");
            XmlNamespaces.Add("bt", "urn:schemas-rallaria-com:BasicTypes");
            XmlNamespaces.Add("Representation", "urn:schemas-rallaria-com:Representation");
            XmlNamespaces.Add(XmlNamespace, "urn:schemas-rallaria-com:RCD:SpatialCatalog:FieldFlags");
            XmlNamespaces.Add("unit", "urn:schemas-rallaria-com:UnitSystem");
            XmlNamespaces.Add("rcdscbase", "urn:schemas-rallaria-com:RCD:SpatialCatalog:Base");
            XmlNamespaces.Add(SetupFile.Prefix, "urn:schemas-rallaria-com:RCD:Setup");
        }

        private XmlSchemaSet XmlSchemaSet;

        private IList<IFlagSessionLayer> _flagLayers = new List<IFlagSessionLayer>();

        private IField _field;

        public SpatialCatalog4()
        {
            // do nothing
        }

        public SpatialCatalog4(Guid hostId, string cardPath, string filePath, FileStreamCreator importCreator, ExportFileStreamCreator exportCreator, 
            RcdCardModelCreator cardModelCreator, GlobalVersionFile globalVersionFile, DisplayInfo currentDisplayInfo)
            : base(TargetStreamType.FieldFlagCatalog, hostId, cardPath, filePath, true/* isImportable*/, true/* isUnitSystemDependent*/, DefaultEncoding, importCreator, 
                  exportCreator, cardModelCreator, globalVersionFile, currentDisplayInfo)
        {
            XmlSchemaSet = SchemaBuilder.GetInstance(currentDisplayInfo).BuildSpatialCatalog4Schemas();

            SetFileSchemaContentVersion(currentDisplayInfo);
        }

        [XmlIgnoreAttribute]
        public override string Alias
        {
            get
            {
                return GetAlias(Strings.FlagLayerCatalogAlias, stream => new FieldFlagXpathUtil(stream));
            }
        }

        [XmlIgnore]
        public override IFileSchemaVersion FileSchemaVersion
        {
            get
            {
                return _FileSchemaVersion;
            }
        }
        
        [XmlIgnore]
        public override ISourceAppVersionInfo SourceAppVersion
        {
            get
            {
                return _SourceApp;
            }
            set
            {
                _SourceApp = (SourceAppVersionInfoType)value;
            }
        }

        [Browsable(false)]
        [XmlIgnoreAttribute]
        public ISetup Setup
        {
            get { return _Setup; }
            set
            {
                _Setup = (value != null) ? SetupType.Create(value, CurrentDisplayInfo) : null;
            }
        }

        [Category(ModelCategory)]
        [TypeConverterAttribute(typeof(ExpandableObjectWithoutDisplayConverter))]
        [XmlIgnoreAttribute]
        public IField Field
        {
            get { return _field; }
            set
            {
                ModelUtil.VerifyNotNull(value, "Field");
                _field = value;
            }
        }

        [Category(ModelCategory)]
        [TypeConverter(typeof(CollectionConverter<IFlagSessionLayer>))]
        [XmlIgnoreAttribute]
        public IList<IFlagSessionLayer> FlagSessionLayers
        {
            get { return _flagLayers; }
            set
            {
                ModelUtil.VerifyNotNull(value, "FlagSessionLayers");
                _flagLayers = value;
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

        [Browsable(false)]
        [XmlIgnore]
        internal static XmlQualifiedName[] QualifiedNamespaces
        {
            get
            {
                return XmlNamespaces.ToArray();
            }
        }

        public override void Release()
        {
            base.Release();

            _FileSchemaVersion = null;
            _SourceApp = null;
            _Setup = null;
            _SpatialItems = null;
        }

        public override void SetReferences()
        {
            if (_Setup != null)
            {
                _Setup.SetReferences();
            }

            if (_SpatialItems == null)
            {
                return;
            }

            if (_Setup != null)
            {
                _field = _Setup.FindField(new Guid(_SpatialItems.eridFieldRef));
            }

            if (_SpatialItems._FlagSessionLayer == null)
            {
                return;
            }

            foreach (var summaryLayer in _SpatialItems._FlagSessionLayer)
            {
                summaryLayer.SetReferences(this, _Setup);
            }

            _flagLayers = new List<IFlagSessionLayer>(_SpatialItems._FlagSessionLayer);
        }

        public override bool ValidateReferences(ICollection<string> errors)
        {
            if (_SpatialItems != null)
            {
                IEntityProcessor[] layers = _SpatialItems._FlagSessionLayer;
                ModelUtil.ValidateReferences(layers, errors);

                foreach (var layer in _SpatialItems._FlagSessionLayer ?? new SpatialCatalogSpatialItemsFlagSessionLayer[0])
                {
                    layer.ValidateShapeLayer();
                }
            }

            return errors.Count == 0;
        }

        public override void SetSpatialReferences(IExtendedTargetStream stream)
        {
            var flagStream = stream as IFieldFlagStream;
            
            if (flagStream == null)
            {
                return;
            }

            FlagSessionLayers = flagStream.FlagSessionLayers;
        }

        internal static void Set(SpatialCatalog4 toSet, SpatialCatalog4 toCopy)
        {
            toSet._field = toCopy._field;
            toSet._flagLayers = toCopy._flagLayers;
            toSet._FileSchemaVersion = toCopy._FileSchemaVersion;
            toSet._Setup = toCopy._Setup;
            toSet._SourceApp = toCopy._SourceApp;
            toSet._SpatialItems = toCopy._SpatialItems;
        }

        protected override XmlSerializer Serializer
        {
            get { return XmlSerializer; }
        }

        protected override XmlSerializerNamespaces Namespaces
        {
            get { return XmlNamespaces; }
        }

        protected override XmlSchemaSet Schemas
        {
            get { return XmlSchemaSet; }
        }

        protected override void PrepareForBackwardExport(DisplayInfo displayInfo)
        {
            SetFileSchemaContentVersion(displayInfo);
            XmlSchemaSet = SchemaBuilder.GetInstance(displayInfo).BuildSpatialCatalog4Schemas();
        }

        protected override void DoCopy(string cardPath, bool overwrite)
        {
            MaintainState(() => this.CopySpatialItems(FlagSessionLayers, cardPath, overwrite));
            base.DoCopy(cardPath, overwrite);
        }

        protected override void DoDelete()
        {
            MaintainState(() => this.DeleteSpatialItems(FlagSessionLayers));
            base.DoDelete();
            DeleteIfContainsNoFilesOrDirectories(Path.GetDirectoryName(FilePath));
        }

        protected override void DoExport(Stream stream, bool validate)
        {
            base.DoExport(stream, validate);
            this.ExportSpatialLayers(FlagSessionLayers);
        }

        protected override void DoImport(Stream stream, bool validate, bool isInternal)
        {
            base.DoImport(stream, validate, isInternal);
            this.ImportSpatialLayers(FlagSessionLayers);

            foreach (var layer in FlagSessionLayers)
            {
                ((SpatialCatalogSpatialItemsFlagSessionLayer)layer).ValidateShapeLayer();
            }
        }

        protected override FileInfo[] GetAssociatedFiles()
        {
            var fileInfos = new List<FileInfo>(base.GetAssociatedFiles());

            MaintainState(() => fileInfos.AddRange(this.GetAssociatedFiles(FlagSessionLayers)));

            return fileInfos.ToArray();
        }

        protected override void SetData(SpatialCatalog4 catalog, bool isInternal)
        {
            Set(this, catalog);
        }

        protected override void SetModelData(DisplayInfo displayInfo)
        {
            CreateSpatialItemsIfNeeded();
            _SpatialItems.eridFieldRef = ModelUtil.ConvertGuid(_field.ID);
            ModelUtil.CopyToArray(ref _SpatialItems._FlagSessionLayer, _flagLayers, SpatialCatalogSpatialItemsFlagSessionLayer.Create, true);
            _flagLayers = ModelUtil.CreateList<IFlagSessionLayer>(_SpatialItems._FlagSessionLayer);
        }

        protected override void SetTargetStreamProperties(SpatialCatalog4 obj)
        {
            obj.SetRcdStreamProperties(Type, Encoding);
            obj.SetTargetStreamProperties(HostID, CardPath, CurrentDisplayInfo, FilePath, Name, CanImport, CanExport, CanValidate,
                ImportCreator, ExportCreator);
        }

        protected override void Cleanup()
        {
            if ((_SpatialItems != null) && string.IsNullOrEmpty(_SpatialItems.eridFieldRef) && (_SpatialItems._FlagSessionLayer == null))
            {
                _SpatialItems = null;
            }
        }

        protected override string GetImportFilePath()
        {
            using (var stream = ImportCreator(FilePath))
            {
                return DoXmlConversion(new FieldFlagXpathUtil(stream, true), ConvertFlagSpatialCatalog);
            }
        }

        private void CreateSpatialItemsIfNeeded()
        {
            if (_SpatialItems == null)
            {
                _SpatialItems = new SpatialCatalogSpatialItems2();
            }
        }

        private static void ConvertFlagSpatialCatalog(string filePath)
        {
            new FieldFlagCatalogConverter(filePath).Convert();
        }

        private void SetFileSchemaContentVersion(DisplayInfo displayInfo)
        {
            var instance = SchemaBuilder.GetInstance(displayInfo);

            _FileSchemaVersion = new FileSchemaContentVersionInfoType(
                (BasicVersionInfoType)instance.FlagItemsVersion,
                (BasicVersionInfoType)instance.RepresentationSystemContentVersion,
                (BasicVersionInfoType)instance.UnitSystemContentVersion);
        }
    }

    [Serializable]
    [GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(AnonymousType = true, Namespace = "urn:schemas-rallaria-com:RCD:SpatialCatalog:FieldFlags")]
    public class SpatialCatalogSpatialItems2
    {
        [XmlElement("FlagSessionLayer")]
        public SpatialCatalogSpatialItemsFlagSessionLayer[] _FlagSessionLayer;
        
        [XmlAttributeAttribute]
        public string eridFieldRef;
    }
}
