// Written for 026 (xsd.exe's classes for the tank-fill calculator file are missing): a tank-fill
// calculator session (.bpc), an RCDTankFillCalculatorFile document holding the file's schema version,
// the writing application, the Setup, the session's configuration (task, fields, area, tank size and
// product mix) and the tanks sprayed in it, read and written as an RcdStream.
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
    [XmlRoot("RCDTankFillCalculatorFile", Namespace = Namespace, IsNullable = false)]
    public class RCDTankFillCalculatorFile : RcdStream<RCDTankFillCalculatorFile>, ITankFillCalculatorStream
    {
        /// <summary>The namespace of the tank-fill calculator file.</summary>
        public const string Namespace = "urn:schemas-rallaria-com:RCD:TankFillCalculatorFile";

        /// <summary>The prefix of the tank-fill calculator's namespace.</summary>
        public const string Prefix = "rcdtfc";

        [XmlElement("FileSchemaVersion")]
        public FileSchemaContentVersionInfoType _FileSchemaVersion;

        [XmlElement("SourceApp")]
        public SourceAppVersionInfoType _SourceApp;

        [XmlElement("Setup")]
        public SetupType _Setup;

        [XmlElement("SessionConfig")]
        public TankFillCalculatorSessionConfigType _SessionConfig;

        [XmlElement("SprayedTank")]
        public TankFillCalculatorTankType[] _SprayedTank;

        private static readonly XmlSerializer XmlSerializer;
        private static readonly XmlSerializerNamespaces XmlSerializerNamespaces;
        private XmlSchemaSet _schemas;

        static RCDTankFillCalculatorFile()
        {
            XmlSerializer = new XmlSerializer(typeof(RCDTankFillCalculatorFile));
            XmlSerializerNamespaces = new XmlSerializerNamespaces();
            XmlSerializerNamespaces.Add("bt", "urn:schemas-rallaria-com:BasicTypes");
            XmlSerializerNamespaces.Add(Prefix, Namespace);
            XmlSerializerNamespaces.Add(SetupFile.Prefix, RcdUtility.SetupNameSpace);
            XmlSerializerNamespaces.Add("rep", "urn:schemas-rallaria-com:Representation");
            XmlSerializerNamespaces.Add("unit", "urn:schemas-rallaria-com:UnitSystem");
        }

        public RCDTankFillCalculatorFile()
        {
        }

        public RCDTankFillCalculatorFile(Guid hostId, string cardPath, string filePath, FileStreamCreator importCreator, ExportFileStreamCreator exportCreator, RcdCardModelCreator cardModelCreator, GlobalVersionFile globalVersionFile, DisplayInfo currentDisplayInfo)
            : base(TargetStreamType.TankFillCalculator, hostId, cardPath, filePath, true, true, DefaultEncoding, importCreator, exportCreator, cardModelCreator, globalVersionFile, currentDisplayInfo)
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
        public ITankFillCalculatorSessionConfig SessionConfig
        {
            get { return _SessionConfig; }
        }

        [XmlIgnore]
        public IList<ITankMix> SprayedTanks
        {
            get { return ModelUtil.CreateList<ITankMix>(_SprayedTank ?? new TankFillCalculatorTankType[0]); }
        }

        public override void SetReferences()
        {
            if (_Setup == null)
            {
                return;
            }
            _Setup.SetReferences(_Setup);
            if (_SessionConfig != null)
            {
                _SessionConfig.SetReferences(_Setup);
            }
            foreach (var tank in _SprayedTank ?? new TankFillCalculatorTankType[0])
            {
                tank.SetReferences(_Setup);
            }
        }

        public override bool ValidateReferences(ICollection<string> errors)
        {
            if (_Setup != null)
            {
                _Setup.ValidateReferences(errors);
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

        protected override void SetData(RCDTankFillCalculatorFile obj, bool isInternal)
        {
            _FileSchemaVersion = obj._FileSchemaVersion;
            _SourceApp = obj._SourceApp;
            _Setup = obj._Setup;
            _SessionConfig = obj._SessionConfig;
            _SprayedTank = obj._SprayedTank;
        }

        protected override void SetTargetStreamProperties(RCDTankFillCalculatorFile obj)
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
            _schemas = SchemaBuilder.GetInstance(displayInfo).BuildTankFillCalculatorFileSchemas();
        }
    }

    /// <summary>A tank-fill calculator session's configuration: its task, fields, area, tank size and product mix.</summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [Serializable]
    [DesignerCategory("code")]
    [XmlType(Namespace = RCDTankFillCalculatorFile.Namespace)]
    [TypeConverter(typeof(ExpandableObjectWithoutDisplayConverter))]
    public class TankFillCalculatorSessionConfigType : EntityReplicationType, ITankFillCalculatorSessionConfig
    {
        public EntityReplicationRefType TaskRef;

        [XmlElement("FieldRef")]
        public EntityReplicationRefType[] FieldRef;

        public VariableRepresentationValueType vrArea;

        public VariableRepresentationValueType vrTankSize;

        public ProductMixUseType ProductMixUse_;

        private ISetup _setup;
        private ITask _task;
        private List<IField> _fields = new List<IField>();

        [XmlIgnore]
        public ISetup Setup { get { return _setup; } }

        [XmlIgnore]
        public ITask Task { get { return _task; } }

        [XmlIgnore]
        public IList<IField> Fields { get { return _fields.AsReadOnly(); } }

        [XmlIgnore]
        public VariableNumber Area { get { return ModelUtil.CreateVariableNum(vrArea); } }

        [XmlIgnore]
        public VariableNumber TankSize { get { return ModelUtil.CreateVariableNum(vrTankSize); } }

        [XmlIgnore]
        public Models.RCD.Log.IProductMixUse ProductMixUse { get { return ProductMixUse_; } }

        public override void SetReferences(ISetup setup)
        {
            base.SetReferences(setup);
            _setup = setup;
            _task = TaskRef == null ? null : setup.FindTask(EntityReplicationRefType.ExtractID(TaskRef));
            _fields = (FieldRef ?? new EntityReplicationRefType[0])
                .Select(fieldRef => setup.FindField(EntityReplicationRefType.ExtractID(fieldRef)))
                .Where(field => field != null).ToList();
            if (ProductMixUse_ != null)
            {
                ProductMixUse_.SetReferences(setup);
            }
        }
    }

    /// <summary>One tank sprayed in a tank-fill calculator session: its areas, levels, rates, products used and leftover.</summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [Serializable]
    [DesignerCategory("code")]
    [XmlType(Namespace = RCDTankFillCalculatorFile.Namespace)]
    [TypeConverter(typeof(ExpandableObjectWithoutDisplayConverter))]
    public class TankFillCalculatorTankType : EntityReplicationType, ITankMix, ITankMixAmountUse
    {
        [XmlAttribute]
        public int tankNumber;

        public VariableRepresentationValueType vrPlannedArea;
        public VariableRepresentationValueType vrSprayedArea;
        public VariableRepresentationValueType vrStartTankLevel;
        public VariableRepresentationValueType vrStopTankLevel;
        public VariableRepresentationValueType vrTargetRate;
        public VariableRepresentationValueType vrAverageRate;

        [XmlElement("Carrier")]
        public TankFillCalculatorProductUseType Carrier_;

        [XmlElement("Component")]
        public TankFillCalculatorProductUseType[] Component;

        [XmlElement("Leftover")]
        public TankFillCalculatorLeftoverType Leftover_;

        [XmlIgnore] public int TankNumber { get { return tankNumber; } }
        [XmlIgnore] public VariableNumber PlannedArea { get { return ModelUtil.CreateVariableNum(vrPlannedArea); } }
        [XmlIgnore] public VariableNumber SprayedArea { get { return ModelUtil.CreateVariableNum(vrSprayedArea); } }
        [XmlIgnore] public VariableNumber StartTankLevel { get { return ModelUtil.CreateVariableNum(vrStartTankLevel); } }
        [XmlIgnore] public VariableNumber StopTankLevel { get { return ModelUtil.CreateVariableNum(vrStopTankLevel); } }
        [XmlIgnore] public VariableNumber TargetRate { get { return ModelUtil.CreateVariableNum(vrTargetRate); } }
        [XmlIgnore] public VariableNumber AverageRate { get { return ModelUtil.CreateVariableNum(vrAverageRate); } }
        [XmlIgnore] public ITankMixAmountUse AmountUsed { get { return this; } }
        [XmlIgnore] public ITankMixLeftover Leftover { get { return Leftover_; } }
        [XmlIgnore] public ITankMixCarrier Carrier { get { return Carrier_; } }

        [XmlIgnore]
        public IList<ITankMixComponent> Components
        {
            get { return ModelUtil.CreateList<ITankMixComponent>(Component ?? new TankFillCalculatorProductUseType[0]); }
        }

        public override void SetReferences(ISetup setup)
        {
            base.SetReferences(setup);
            if (Carrier_ != null)
            {
                Carrier_.SetReferences(setup);
            }
            foreach (var component in Component ?? new TankFillCalculatorProductUseType[0])
            {
                component.SetReferences(setup);
            }
            if (Leftover_ != null)
            {
                Leftover_.SetReferences(setup);
            }
        }
    }

    /// <summary>A product used in a tank (its carrier or a component): the product, its rate and the amount provided.</summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [Serializable]
    [DesignerCategory("code")]
    [XmlType(Namespace = RCDTankFillCalculatorFile.Namespace)]
    [TypeConverter(typeof(ExpandableObjectWithoutDisplayConverter))]
    public class TankFillCalculatorProductUseType : ITankMixCarrier, ITankMixComponent
    {
        public EntityReplicationRefType ProductRef;
        public VariableRepresentationValueType vrRateUse;
        public VariableRepresentationValueType vrProvidedAmountUse;

        private IProduct _product;

        [XmlIgnore] public IProduct Product { get { return _product; } }
        [XmlIgnore] public VariableNumber RateUse { get { return ModelUtil.CreateVariableNum(vrRateUse); } }
        [XmlIgnore] public VariableNumber ProvidedAmountUse { get { return ModelUtil.CreateVariableNum(vrProvidedAmountUse); } }

        internal void SetReferences(ISetup setup)
        {
            if (ProductRef == null)
            {
                return;
            }
            Guid id = EntityReplicationRefType.ExtractID(ProductRef);
            _product = (IProduct)setup.FindChemical(id) ?? setup.FindFertilizer(id) ?? setup.FindCropVariety(id) as IProduct;
        }
    }

    /// <summary>What was left in a tank: its level and the product mix.</summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [Serializable]
    [DesignerCategory("code")]
    [XmlType(Namespace = RCDTankFillCalculatorFile.Namespace)]
    [TypeConverter(typeof(ExpandableObjectWithoutDisplayConverter))]
    public class TankFillCalculatorLeftoverType : ITankMixLeftover
    {
        public VariableRepresentationValueType vrTankLevel;
        public EntityReplicationRefType ProductMixRef;

        [XmlAttribute]
        public bool customProductMix;

        private IProductMix _productMix;

        [XmlIgnore] public VariableNumber TankLevel { get { return ModelUtil.CreateVariableNum(vrTankLevel); } }
        [XmlIgnore] public IProductMix ProductMix { get { return _productMix; } }
        [XmlIgnore] public bool IsCustomProductMix { get { return customProductMix; } }

        internal void SetReferences(ISetup setup)
        {
            _productMix = ProductMixRef == null ? null : setup.FindProductMix(EntityReplicationRefType.ExtractID(ProductMixRef));
        }
    }
}
