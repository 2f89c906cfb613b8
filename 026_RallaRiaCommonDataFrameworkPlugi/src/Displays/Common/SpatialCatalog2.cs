using RallaRia.CommonDataFramework.Plugins.RCD.Models;
using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD;
using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Enums;
using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Setup;
using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Spatial;
using RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.DataModels.RCD.Displays.Converters;
using RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.DataModels.RCD.Xpath;
using RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.DataModels.RCD.XmlConverter;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;

namespace RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.DataModels.RCD.Displays.Common
{
   /// <remarks/>
   [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
   [System.SerializableAttribute()]
   [DesignerCategory("code"), SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification = "Must reference many classes")]
   [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "urn:schemas-rallaria-com:RCD:SpatialCatalog:FieldImportExport")]
   [System.Xml.Serialization.XmlRootAttribute("SpatialCatalog", Namespace = "urn:schemas-rallaria-com:RCD:SpatialCatalog:FieldImportExport", IsNullable = false)]
   public class SpatialCatalog2 : RcdStream<SpatialCatalog2>, IFieldABCurveStream
   {
      /// <remarks/>
      [XmlElement("FileSchemaVersion", Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
      public FileSchemaContentVersionInfoType _FileSchemaVersion;

      /// <remarks/>
      [XmlElement("SourceApp", Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
      public SourceAppVersionInfoType _SourceApp;

      /// <remarks/>
      [XmlElement("Setup", Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
      public SetupType _Setup;

      /// <remarks/>
      [XmlElement("SpatialItems", Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
      public SpatialCatalogSpatialItems _SpatialItems;

      private const string ModelCategory = "Field AB Curve Stream Model";

      private const string XmlNamespace = "rcdscfldie";

      private static readonly XmlSerializer XmlSerializer;

      private static readonly XmlSerializerNamespaces XmlSerializerNamespaces;

      private IList<IABCurve> _abCurves = new List<IABCurve>();
      private IField _field;
      private DisplayInfo _previousDisplayInfo;

      private XmlSchemaSet XmlSchemaSet;

      static SpatialCatalog2()
      {
         XmlSerializer = new XmlSerializer(typeof(SpatialCatalog2));
         XmlSerializerNamespaces = new XmlSerializerNamespaces();
         XmlSerializerNamespaces.Add("bt", "urn:schemas-rallaria-com:BasicTypes");
         XmlSerializerNamespaces.Add("rcdscbase", "urn:schemas-rallaria-com:RCD:SpatialCatalog:Base");
         XmlSerializerNamespaces.Add("rcdsetup", "urn:schemas-rallaria-com:RCD:Setup");
         XmlSerializerNamespaces.Add("rep", "urn:schemas-rallaria-com:Representation");
         XmlSerializerNamespaces.Add(XmlNamespace, "urn:schemas-rallaria-com:RCD:SpatialCatalog:FieldImportExport");
         XmlSerializerNamespaces.Add("spatial", "urn:schemas-rallaria-com:SpatialTypes");
         XmlSerializerNamespaces.Add("unit", "urn:schemas-rallaria-com:UnitSystem");
      }

      public SpatialCatalog2() { }

      public SpatialCatalog2(Guid hostId, string cardPath, string filePath, FileStreamCreator importCreator,
         ExportFileStreamCreator exportCreator, RcdCardModelCreator cardModelCreator, 
         GlobalVersionFile globalVersionFile, DisplayInfo currentDisplayInfo)
              : base(TargetStreamType.CatalogMgr_Spatial_Field_AB, hostId, cardPath, filePath, true, true, DefaultEncoding, importCreator,
                     exportCreator, cardModelCreator, globalVersionFile, currentDisplayInfo)
      {
         XmlSchemaSet = SchemaBuilder.GetInstance(currentDisplayInfo).BuildSpatialCatalog2Schemas();
         SetFileSchemaContentVersion(currentDisplayInfo);
      }

      #region ITargetStream Implementation

      [XmlIgnore]
      public override string Alias
      {
         get { return GetAlias(Strings.GuidanceCatalogAlias, (stream) => new FieldABCurveXpathUtil(stream)); }
      }

      #endregion

      #region ISpatialRcdStream Implementation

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

      #region IFieldAbCurveStream Implementation

      [XmlIgnore, Browsable(false)]
      public ISetup Setup
      {
         get { return _Setup; }
         set
         {
            ModelUtil.VerifyNotNull(value, "Setup");
            _Setup = SetupType.Create(value, CurrentDisplayInfo);
         }
      }

      [XmlIgnore, Category(ModelCategory), TypeConverter(typeof(ExpandableObjectWithoutDisplayConverter))]
      public IField Field
      {
         get { return _field; }
         set
         {
            ModelUtil.VerifyNotNull(value, "Field");
            _field = SetupTypeField.Create(value);

            CreateSpatialItemsIfNeeded();
            _SpatialItems.eridFieldRef = ModelUtil.ConvertGuid(value.ID);
         }
      }

      #endregion

      #region IGlobalAbCurveStream Implementation

      [XmlIgnore, Category(ModelCategory), TypeConverter(typeof(CollectionConverter<IABCurve>))]
      public IList<IABCurve> ABCurves
      {
         get { return _abCurves; }
         set
         {
            ModelUtil.VerifyNotNull(value, "ABCurves");
            _abCurves = value;
         }
      }

      #endregion

      [XmlIgnore, Browsable(false)]
      internal static String Namespace
      {
         get { return XmlNamespace; }
      }

      [Browsable(false)]
      [XmlIgnore]
      internal static XmlQualifiedName[] QualifiedNamespaces
      {
         get { return XmlSerializerNamespaces.ToArray(); }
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
            if (_SpatialItems != null)
            {
               _field = _Setup.FindField(new Guid(_SpatialItems.eridFieldRef));
            }
         }

         if ((_SpatialItems != null) && (_SpatialItems._ABCurve != null))
         {
            foreach (var abcurve in _SpatialItems._ABCurve)
            {
               abcurve.SetReferences(this);
            }

            _abCurves = new List<IABCurve> (_SpatialItems._ABCurve);
         }
      }

      public override void SetSpatialReferences(IExtendedTargetStream stream)
      {
         var fieldAbCurveStream = stream as IFieldABCurveStream;

         if (fieldAbCurveStream != null)
         {
            this.ABCurves = fieldAbCurveStream.ABCurves;
         }
      }

      public override bool ValidateReferences(ICollection<string> errors)
      {
         if (_Setup != null)
         {
            _Setup.ValidateReferences(errors);
            if (_field == null)
            {
               errors.Add(ModelUtil.FormValidationError("IFieldABCurveStream", Strings.FieldIsMissingError));
            }
         }

         if (_SpatialItems != null)
         {
            ModelUtil.ValidateReferences(_SpatialItems._ABCurve, errors);
         }

         return (errors.Count == 0);
      }

      internal static void Set(SpatialCatalog2 toSet, SpatialCatalog2 toCopy)
      {
         toSet._abCurves = toCopy._abCurves;
         toSet._field = toCopy._field;
         toSet._FileSchemaVersion = toCopy._FileSchemaVersion;
         toSet._Setup = toCopy._Setup;
         toSet._SourceApp = toCopy._SourceApp;
         toSet._SpatialItems = toCopy._SpatialItems;
      }

      protected override XmlSerializer Serializer { get { return XmlSerializer; } }

      protected override XmlSerializerNamespaces Namespaces { get { return XmlSerializerNamespaces; } }

      protected override XmlSchemaSet Schemas { get { return XmlSchemaSet; } }

      protected override void PrepareForBackwardExport(DisplayInfo displayInfo)
      {
         _previousDisplayInfo = displayInfo;
         SetFileSchemaContentVersion(displayInfo);
         XmlSchemaSet = SchemaBuilder.GetInstance(displayInfo).BuildSpatialCatalog2Schemas();
      }

      protected override void DoCopy(string cardPath, bool overwrite)
      {
         MaintainState(() => this.CopySpatialItems(ABCurves, cardPath, overwrite));
         base.DoCopy(cardPath, overwrite);
      }

      protected override void DoDelete()
      {
         MaintainState(() => this.DeleteSpatialItems(ABCurves));
         base.DoDelete();
         DeleteIfContainsNoFilesOrDirectories(Path.GetDirectoryName(FilePath));
      }

      protected override void DoImport(Stream stream, bool validate, bool isInternal)
      {
         base.DoImport(stream, validate, isInternal);
         this.ImportSpatialLayers(ABCurves);
      }

      protected override void DoExport(Stream stream, bool validate)
      {
         base.DoExport(stream, validate);
         this.ExportSpatialLayers(ABCurves);
      }

      protected override FileInfo[] GetAssociatedFiles()
      {
         var fileInfoList = new List<FileInfo>(base.GetAssociatedFiles());
         MaintainState(() => fileInfoList.AddRange(GetAssociatedFiles(ABCurves)));

         return fileInfoList.ToArray();
      }

      protected override void SetData(SpatialCatalog2 catalog, bool isInternal)
      {
         Set(this, catalog);
      }

      protected override void SetModelData(DisplayInfo displayInfo)
      {
         displayInfo = _previousDisplayInfo ?? CurrentDisplayInfo;

         ISpatialCatalogConverter converter = SpatialCatalogConverter.GetConverter(displayInfo);
         converter.Set(ABCurves);

         foreach (var abCurve in ABCurves)
         {
            abCurve.FieldID = Field.ID;
         }

         CreateSpatialItemsIfNeeded();
         ModelUtil.CopyToArray(ref _SpatialItems._ABCurve, _abCurves, (create) => ABCurveType.Create(create));
         _abCurves = ModelUtil.CreateList<IABCurve>(_SpatialItems._ABCurve);
      }

      protected override void SetTargetStreamProperties(SpatialCatalog2 obj)
      {
         obj.SetRcdStreamProperties(Type, Encoding);
         obj.SetTargetStreamProperties(HostID, CardPath, CurrentDisplayInfo, FilePath, Name, CanImport, CanExport, CanValidate, ImportCreator, ExportCreator);
      }

      protected override void Cleanup()
      {
         if ((_SpatialItems != null) &&
             (_SpatialItems._ABCurve == null) &&
             String.IsNullOrEmpty(_SpatialItems.eridFieldRef))
         {
            _SpatialItems = null;
         }
      }

      protected override string GetImportFilePath()
      {
         using (FileStream fileStream = ImportCreator(FilePath))
         {
            return DoXmlConversion(new FieldABCurveXpathUtil(fileStream, true), ConvertAbCurveSpatialCatalog);
         }
      }

      private void CreateSpatialItemsIfNeeded()
      {
         if (_SpatialItems == null)
         {
            _SpatialItems = new SpatialCatalogSpatialItems();
         }
      }

      private static void ConvertAbCurveSpatialCatalog(string filePath)
      {
         new FieldABCurveCatalogConverter(filePath).Convert();
      }

      private void SetFileSchemaContentVersion(DisplayInfo displayInfo)
      {
         SchemaBuilder schemaBuilder = SchemaBuilder.GetInstance(displayInfo);
         _FileSchemaVersion = new FileSchemaContentVersionInfoType(
                                 (BasicVersionInfoType)schemaBuilder.ABCurvesFieldVersion,
                                 (BasicVersionInfoType)schemaBuilder.RepresentationSystemContentVersion,
                                 (BasicVersionInfoType)schemaBuilder.UnitSystemContentVersion);
      }
   }
}
