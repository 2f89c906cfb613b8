using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Xml.Serialization;
using RallaRia.CommonDataFramework.Plugins.RCD.Core;
using RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.DataModels.RCD.XmlConverter;
using RallaRia.CommonDataFramework.Plugins.RCD.Core.Util;
using RallaRia.CommonDataFramework.Plugins.RCD.Models;
using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD;
using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Spatial;
using RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.DataModels.RCD.Xpath;
using Path = System.IO.Path;
using SchemaType = RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Enums.TargetStreamType;

namespace RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.DataModels.RCD.Displays.Common
{
   #pragma warning disable 1591

    [GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [SerializableAttribute()]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(AnonymousType=true, Namespace="urn:schemas-rallaria-com:RCD:SpatialCatalog:Field")]
    [XmlRootAttribute("SpatialCatalog", Namespace="urn:schemas-rallaria-com:RCD:SpatialCatalog:Field", IsNullable=false)]
    public class SpatialCatalog3 : RcdStream<SpatialCatalog3>, IFieldExportStream
    {
        [XmlElement("FileSchemaVersion")]
        public FileSchemaContentVersionInfoType _FileSchemaVersion;

        [XmlElement("SourceApp")]
        public SourceAppVersionInfoType _SourceApp;

        [XmlElement("SpatialItems")]
        public SpatialCatalogSpatialItems1 _SpatialItems;

        private const string XmlNamespace = "rcdscfld";

        private static readonly System.Xml.Serialization.XmlSerializer XmlSerializer;

        private static readonly System.Xml.Serialization.XmlSerializerNamespaces XmlSerializerNamespaces;

        private System.Xml.Schema.XmlSchemaSet XmlSchemaSet;

        private IList<IReferenceLayer> _referenceLayers = new List<IReferenceLayer>();

        private IList<IPrescriptionLayer> _rxLayers = new List<IPrescriptionLayer>();

        private IVarietyLocatorLayer _varietyLocatorLayer;

        static SpatialCatalog3()
        {
            XmlSerializer = new System.Xml.Serialization.XmlSerializer(typeof (SpatialCatalog3));

            XmlSerializerNamespaces = new System.Xml.Serialization.XmlSerializerNamespaces();
            XmlSerializerNamespaces.Add("spatial", "urn:schemas-rallaria-com:SpatialTypes");
            XmlSerializerNamespaces.Add("bt", "urn:schemas-rallaria-com:BasicTypes");
            XmlSerializerNamespaces.Add("rep", "urn:schemas-rallaria-com:Representation");
            XmlSerializerNamespaces.Add(XmlNamespace, "urn:schemas-rallaria-com:RCD:SpatialCatalog:Field");
            XmlSerializerNamespaces.Add("unit", "urn:schemas-rallaria-com:UnitSystem");
            XmlSerializerNamespaces.Add("rcdscbase", "urn:schemas-rallaria-com:RCD:SpatialCatalog:Base");
            XmlSerializerNamespaces.Add("rcdsetup", "urn:schemas-rallaria-com:RCD:Setup");
        }

        public SpatialCatalog3()
        {
        }

        public SpatialCatalog3(Guid hostId, string cardPath, string filePath,
                              FileStreamCreator importCreator, ExportFileStreamCreator exportCreator, RcdCardModelCreator cardModelCreator,
                              GlobalVersionFile globalVersionFile, DisplayInfo currentDisplayInfo)
            : base(SchemaType.SpatialCatalog3, hostId, cardPath, filePath, true, true, DefaultEncoding,
                   importCreator, exportCreator, cardModelCreator, globalVersionFile, currentDisplayInfo)
         {
            XmlSchemaSet = SchemaBuilder.GetInstance(currentDisplayInfo).BuildSpatialCatalog3Schemas();

            SetFileSchemaContentVersion(currentDisplayInfo);
        }

        #region IRCDStream

        [XmlIgnore]
        public override string Alias
        {
            get { return String.IsNullOrEmpty(FolderName) ? base.Alias : FolderName; }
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

        #endregion

        #region IFieldExportStream

        [XmlIgnore]
        [Browsable(false)]
        public Guid FieldID
        {
            get { return (_SpatialItems == null || String.IsNullOrEmpty(_SpatialItems.eridFieldRef)) ? Guid.Empty : new Guid(_SpatialItems.eridFieldRef); }
            set
            {
                CreateSpatialItemsIfNeeded();
                _SpatialItems.eridFieldRef = ModelUtil.ConvertGuid(value);
            }
        }

        [XmlIgnore]
        [Browsable(false)]
        public IVarietyLocatorLayer VarietyLocatorLayer
        {
            get { return (_SpatialItems == null) ? null : _SpatialItems._VarietyLocatorLayer; }
            set
            {
                CreateSpatialItemsIfNeeded();
                if (value != null)
                {
                    _SpatialItems._VarietyLocatorLayer = SpatialCatalogSpatialItemsVarietyLocatorLayer.Create(value);
                    _SpatialItems._VarietyLocatorLayer.FieldID = FieldID;
                    return;
                }
                _SpatialItems._VarietyLocatorLayer = null;
            }
        }

        [XmlIgnore]
        [Browsable(false)]
        public IList<IReferenceLayer> ReferenceLayers
        {
            get { return _referenceLayers; }
            set { ModelUtil.VerifyNotNull(value, "ReferenceLayers"); _referenceLayers = value; }
        }

        [XmlIgnore]
        [Browsable(false)]
        public IList<IPrescriptionLayer> PrescriptionLayers
        {
            get { return _rxLayers; }
            set { ModelUtil.VerifyNotNull(value, "PrescriptionLayers"); _rxLayers = value; }
        }

        #endregion

        [XmlIgnore]
        [Browsable(false)]
        internal static System.Xml.XmlQualifiedName[] QualifiedNamespaces
        {
            get { return XmlSerializerNamespaces.ToArray(); }
        }

        [XmlIgnore]
        [Browsable(false)]
        internal static string Namespace
        {
            get { return XmlNamespace; }
        }

        #region Protected Methods

        protected override void DoImport(Stream stream, bool validate, bool isInternal)
        {
            base.DoImport(stream, validate, isInternal);

            ImportSpatialLayers(PrescriptionLayers);
        }

        public override void Release()
        {
            base.Release();

            _FileSchemaVersion = null;
            _SourceApp = null;
            _SpatialItems = null;
        }

        public override void SetReferences()
        {
            if (_SpatialItems == null)
            {
                return;
            }

            if (_SpatialItems._VarietyLocatorLayer != null)
            {
                _SpatialItems._VarietyLocatorLayer.SetReferences(this);

                _varietyLocatorLayer = _SpatialItems._VarietyLocatorLayer;
            }

            if (_SpatialItems._PrescriptionLayer != null)
            {
                foreach (SpatialCatalogSpatialItemsPrescriptionLayer layer in _SpatialItems._PrescriptionLayer)
                {
                    layer.SetReferences(this);
                }

                _rxLayers = new List<IPrescriptionLayer>(_SpatialItems._PrescriptionLayer);
            }
        }

        public override bool ValidateReferences(ICollection<string> errors)
        {
            if (_SpatialItems != null)
            {
                ModelUtil.ValidateReferences(_SpatialItems._PrescriptionLayer, errors);
                ModelUtil.ValidateReferences(_SpatialItems._ReferenceLayer, errors);

                if (_SpatialItems._VarietyLocatorLayer != null)
                {
                    _SpatialItems._VarietyLocatorLayer.ValidateReferences(errors);
                }
            }

            return true;
        }

        public FieldExportXpathUtil GetXpathUtil()
        {
            FieldExportXpathUtil util = null;

            SafeImportStreamHandler(fileStream => util = new FieldExportXpathUtil(fileStream));

            return util;
        }

        public override void SetSpatialReferences(IExtendedTargetStream stream)
        {
            if (!(stream is IFieldExportStream))
            {
                return;
            }

            PrescriptionLayers = ((IFieldExportStream) stream).PrescriptionLayers;
            ReferenceLayers = ((IFieldExportStream) stream).ReferenceLayers;
            VarietyLocatorLayer = ((IFieldExportStream) stream).VarietyLocatorLayer;
        }

        #endregion

        #region Internal Methods

        internal static void Set(SpatialCatalog3 toSet, SpatialCatalog3 toCopy, bool isInternal)
        {
            toSet._referenceLayers = toCopy._referenceLayers;
            toSet._rxLayers = toCopy._rxLayers;

            toSet._FileSchemaVersion = toCopy._FileSchemaVersion;
            toSet._SourceApp = toCopy._SourceApp;
            toSet._SpatialItems = toCopy._SpatialItems;
        }

        #endregion

        #region Abstract RcdStream Implementations

        protected override System.Xml.Serialization.XmlSerializer Serializer
        {
            get { return XmlSerializer; }
        }

        protected override System.Xml.Serialization.XmlSerializerNamespaces Namespaces
        {
            get { return XmlSerializerNamespaces; }
        }

        protected override System.Xml.Schema.XmlSchemaSet Schemas
        {
            get { return XmlSchemaSet; }
        }

        protected override bool InternalImportNeeded
        {
            get { return false; }
        }

        protected override void PrepareForBackwardExport(DisplayInfo displayInfo)
        {
            SetFileSchemaContentVersion(displayInfo);
            XmlSchemaSet = SchemaBuilder.GetInstance(displayInfo).BuildSpatialCatalog3Schemas();
        }

        protected override void SetData(SpatialCatalog3 catalog, bool isInternal)
        {
            Set(this, catalog, isInternal);
        }

        protected override void SetTargetStreamProperties(SpatialCatalog3 obj)
        {
            obj.SetRcdStreamProperties(Type, Encoding);
            obj.SetTargetStreamProperties(HostID, CardPath, CurrentDisplayInfo, FilePath, Name, CanImport, CanExport,
                                          CanValidate, ImportCreator, ExportCreator);
        }

        #endregion

        #region Protected Ops

        protected override void DoExport(Stream stream, bool validate)
        {
            base.DoExport(stream, validate);

            ExportSpatialLayers(PrescriptionLayers);
            ExportSpatialLayers(ReferenceLayers);

            if (VarietyLocatorLayer != null)
            {
                ((ISpatialItem) VarietyLocatorLayer).ExportSpatialLayer();
            }
        }

        protected override void DoCopy(string cardPath, bool overwrite)
        {
            base.DoCopy(cardPath, overwrite);

            FieldExportXpathUtil util = GetXpathUtil();
            string fieldId = util.FieldID;

            Copy(util.PrescriptionLayers, fieldId, cardPath, overwrite);
            Copy(util.ReferenceLayers, fieldId, cardPath, overwrite);
            Copy(util.VarietyLocatorLayers, fieldId, cardPath, overwrite);
        }

        protected override void DoDelete()
        {
            FieldExportXpathUtil util = GetXpathUtil();
            string fieldId = util.FieldID;

            string fieldDir = ModelUtil.GetFieldDir(CardPath, CurrentDisplayInfo, fieldId);

            Delete(util.PrescriptionLayers, fieldId);
            Delete(util.ReferenceLayers, fieldId);
            Delete(util.VarietyLocatorLayers, fieldId);

            base.DoDelete();

            DeleteIfContainsNoFilesOrDirectories(fieldDir);
        }

        protected override FileInfo[] GetAssociatedFiles()
        {
            List<FileInfo> associatedFiles = new List<FileInfo>(base.GetAssociatedFiles());

            FieldExportXpathUtil util = GetXpathUtil();
            string fieldId = util.FieldID;

            associatedFiles.AddRange(GetAssociatedFiles(util.PrescriptionLayers, fieldId));
            associatedFiles.AddRange(GetAssociatedFiles(util.ReferenceLayers, fieldId));
            associatedFiles.AddRange(GetAssociatedFiles(util.VarietyLocatorLayers, fieldId));

            return associatedFiles.ToArray();
        }

        protected override void Cleanup()
        {
            if ((_SpatialItems != null) && (String.IsNullOrEmpty(_SpatialItems.eridFieldRef) && (_SpatialItems._PrescriptionLayer == null) && 
                                            _SpatialItems._ReferenceLayer == null && _SpatialItems._VarietyLocatorLayer == null))
            {
                _SpatialItems = null;
            }
        }

        protected override void SetModelData(DisplayInfo displayInfo)
        {
            if (_referenceLayers.Count <= 0 && _rxLayers.Count <= 0)
            {
                return;
            }

            CreateSpatialItemsIfNeeded();

            ModelUtil.CopyToArray(ref _SpatialItems._PrescriptionLayer, _rxLayers,
                                  SpatialCatalogSpatialItemsPrescriptionLayer.Create, true);
            _rxLayers = ModelUtil.CreateList<IPrescriptionLayer>(_SpatialItems._PrescriptionLayer);

            ModelUtil.CopyToArray(ref _SpatialItems._ReferenceLayer, _referenceLayers,
                                  SpatialCatalogSpatialItemsReferenceLayer.Create, true);
            _referenceLayers = ModelUtil.CreateList<IReferenceLayer>(_SpatialItems._ReferenceLayer);
        }

        protected override string GetImportFilePath()
        {
            using (FileStream stream = ImportCreator(FilePath))
            {
                return DoXmlConversion(new FieldExportXpathUtil(stream, true), util =>
                    {
                        return String.IsNullOrEmpty(((FieldExportXpathUtil)util).FieldID);
                    }
                    , ConvertExportSpatialCatalog);
            }
        }

        #endregion

        #region Private Methods

        private void Delete(Dictionary<string, string> layers, string fieldId)
        {
            foreach (string filePath in GetAssociatedFilePaths(layers, fieldId))
            {
                FileUtil.DeleteIfExists(filePath);
            }
        }

        private void Copy(Dictionary<string, string> layers, string fieldId, string destCardPath, bool overwrite)
        {
            string sourceFieldDir = ModelUtil.GetFieldDir(CardPath, CurrentDisplayInfo, fieldId);
            string destFieldDir = ModelUtil.GetFieldDir(destCardPath, CurrentDisplayInfo, fieldId);

            if (!FileSystem.Current.DirectoryExists(destFieldDir))
            {
                FileSystem.Current.CreateDirectory(destFieldDir);
            }

            foreach (string dirName in layers.Keys)
            {
                string sourceLayerFilePath = Path.Combine(sourceFieldDir, dirName);
                string destLayerFilePath = Path.Combine(destFieldDir, dirName);

                FileSystem.Current.CopyFile(sourceLayerFilePath + ".fdData", destLayerFilePath + ".fdData", overwrite);
                FileSystem.Current.CopyFile(sourceLayerFilePath + ".fdShape", destLayerFilePath + ".fdShape", overwrite);
            }
        }

        private FileInfo[] GetAssociatedFiles(Dictionary<string, string> layers, string fieldId)
        {
            return GetAssociatedFilePaths(layers, fieldId).Select(filePath => new FileInfo(filePath)).ToArray();
        }

        private List<string> GetAssociatedFilePaths(Dictionary<string, string> layers, string fieldId)
        {
            List<string> filePaths = new List<string>();
            foreach (string dirName in layers.Keys)
            {
                filePaths.Add(Path.Combine(ModelUtil.GetFieldDir(CardPath, CurrentDisplayInfo, fieldId),
                                           dirName + ".fdData"));
                filePaths.Add(Path.Combine(ModelUtil.GetFieldDir(CardPath, CurrentDisplayInfo, fieldId),
                                           dirName + ".fdShape"));
            }

            return filePaths;
        }

        private void CreateSpatialItemsIfNeeded()
        {
            if (_SpatialItems == null)
            {
                _SpatialItems = new SpatialCatalogSpatialItems1();
            }
        }

        private static void ConvertExportSpatialCatalog(string filePath)
        {
            FieldExportCatalogConverter catalogConverter = new FieldExportCatalogConverter(filePath);

            catalogConverter.Convert();
        }

        private void SetFileSchemaContentVersion(DisplayInfo displayInfo)
        {
            SchemaBuilder builder = SchemaBuilder.GetInstance(displayInfo);
            _FileSchemaVersion = new FileSchemaContentVersionInfoType((BasicVersionInfoType)builder.FieldExportVersion,
                                                                      (BasicVersionInfoType)builder.RepresentationSystemContentVersion,
                                                                      (BasicVersionInfoType)builder.UnitSystemContentVersion);
        }
        #endregion
    }
}
