/*
 * Builds the whole setup model from a card-model setup file by calling one injected mapper for
 * each kind of entity and storing each result on a single SetupModel. Most mappers receive that
 * model while it is still being filled, so the order of assignments in Map decides which
 * collections are already present when each mapper runs. Display information and the caller's unit
 * system are set even when the file has no setup section. Several collections with no source here
 * are filled with new empty lists. The creation time comes from the file, or from the current UTC
 * clock when the file holds none.
 */
using System;
using System.Collections.Generic;
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.SetupModel;
using RallaRia.Representation.UnitSystem;
using SetupFile = RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.SetupModel.SetupFile;
using SetupModel = RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.SetupModel.SetupModel;
using ISetupModel = RallaRia.CommonDataFramework.ObjectModel.Setup.ISetupModel;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.Import.SetupModelMappers
{
    public class SetupModelMapper : ISetupModelMapper
    {
        /// <summary>
        /// Each field holds one mapper and is set once in the constructor; this class only
        /// coordinates them and keeps no state between calls.
        /// </summary>
        private readonly IBoundaryMapper _boundaryMapper;
        private readonly IClientMapper _clientMapper;
        private readonly ICropMapper _cropMapper;
        private readonly IDisplayInformationMapper _displayInformationMapper;
        private readonly IFarmMapper _farmMapper;
        private readonly IFieldMapper _fieldMapper;
        private readonly IFlagCategoryMapper _flagCategoryMapper;
        private readonly IFlagInstanceMapper _flagInstanceMapper;
        private readonly IGuidanceMapper _guidanceMapper;
        private readonly IImplementMapper _implementMapper;
        private readonly IImplementModelMapper _implementModelMapper;
        private readonly IImplementTypeMapper _implementTypeMapper;
        private readonly IJobMapper _jobMapper;
        private readonly IMachineMapper _machineMapper;
        private readonly IMachineModelMapper _machineModelMapper;
        private readonly IMachineTypeMapper _machineTypeMapper;
        private readonly IOperatorMapper _operatorMapper;
        private readonly IProductsMapper _productsMapper;
        private readonly IProductTypeMapper _productTypeMapper;
        private readonly IRtkAssignmentMapper _rtkAssignmentMapper;
        private readonly IRtkBaseStationMapper _rtkBaseStationMapper;
        private readonly ITaskMapper _taskMapper;
        private readonly IUserDefinedTypeMapper _userDefinedTypeMapper;
        private readonly ISettingsCongfigurationMapper _settingsCongfigurationMapper;
        private readonly IRowSenseMapper _rowSenseMapper;
        private readonly IWorkDefinitionMapper _workDefinitionMapper;
        private readonly IPrescriptionMapper _prescriptionMapper;
        private readonly ISeasonMapper _seasonMapper;
        private readonly IVarietyLocatorMapper _varietyLocatorMapper;
        /// <summary>
        /// Creates a concrete default for every mapper, in the same order as the parameters of the
        /// other constructor.
        /// </summary>
        public SetupModelMapper()
            : this(new BoundaryMapper(),
                new ClientMapper(),
                new CropMapper(),
                new DisplayInformationMapper(),
                new FarmMapper(),
                new FieldMapper(),
                new FlagCategoryMapper(),
                new FlagInstanceMapper(),
                new GuidanceMapper(),
                new ImplementMapper(),
                new ImplementModelMapper(),
                new ImplementTypeMapper(),
                new JobMapper(),
                new MachineMapper(),
                new MachineModelMapper(),
                new MachineTypeMapper(),
                new OperatorMapper(),
                new ProductsMapper(),
                new ProductTypeMapper(),
                new RtkAssignmentMapper(),
                new RtkBaseStationMapper(),
                new TaskMapper(),
                new UserDefinedTypeMapper(),
                new SettingsConfigurationMapper(),
                new RowSenseMapper(),
                new WorkDefinitionMapper(),
                new PrescriptionMapper(),
                new SeasonMapper(),
                new VarietyLocatorMapper())
        { }

        /// <summary>
        /// Stores each supplied mapper in its matching field, so a caller can replace any single
        /// entity mapping while keeping the rest.
        /// </summary>
        public SetupModelMapper(IBoundaryMapper boundaryMapper,
            IClientMapper clientMapper,
            ICropMapper cropMapper,
            IDisplayInformationMapper displayInformationMapper,
            IFarmMapper farmMapper,
            IFieldMapper fieldMapper,
            IFlagCategoryMapper flagCategoryMapper,
            IFlagInstanceMapper flagInstanceMapper,
            IGuidanceMapper guidanceMapper,
            IImplementMapper implementMapper,
            IImplementModelMapper implementModelMapper,
            IImplementTypeMapper implementTypeMapper,
            IJobMapper jobMapper,
            IMachineMapper machineMapper,
            IMachineModelMapper machineModelMapper,
            IMachineTypeMapper machineTypeMapper,
            IOperatorMapper operatorMapper,
            IProductsMapper productsMapper,
            IProductTypeMapper productTypeMapper,
            IRtkAssignmentMapper rtkAssignmentMapper,
            IRtkBaseStationMapper rtkBaseStationMapper,
            ITaskMapper taskMapper,
            IUserDefinedTypeMapper userDefinedTypeMapper,
            ISettingsCongfigurationMapper settingsCongfigurationMapper,
            IRowSenseMapper rowSenseMapper,
            IWorkDefinitionMapper workDefinitionMapper,
            IPrescriptionMapper prescriptionMapper,
            ISeasonMapper seasonMapper,
            IVarietyLocatorMapper varietyLocatorMapper)
        {
            _boundaryMapper = boundaryMapper;
            _clientMapper = clientMapper;
            _cropMapper = cropMapper;
            _displayInformationMapper = displayInformationMapper;
            _farmMapper = farmMapper;
            _fieldMapper = fieldMapper;
            _flagCategoryMapper = flagCategoryMapper;
            _flagInstanceMapper = flagInstanceMapper;
            _guidanceMapper = guidanceMapper;
            _implementMapper = implementMapper;
            _implementModelMapper = implementModelMapper;
            _implementTypeMapper = implementTypeMapper;
            _jobMapper = jobMapper;
            _machineMapper = machineMapper;
            _machineModelMapper = machineModelMapper;
            _machineTypeMapper = machineTypeMapper;
            _operatorMapper = operatorMapper;
            _productsMapper = productsMapper;
            _productTypeMapper = productTypeMapper;
            _rtkAssignmentMapper = rtkAssignmentMapper;
            _rtkBaseStationMapper = rtkBaseStationMapper;
            _taskMapper = taskMapper;
            _userDefinedTypeMapper = userDefinedTypeMapper;
            _settingsCongfigurationMapper = settingsCongfigurationMapper;
            _rowSenseMapper = rowSenseMapper;
            _workDefinitionMapper = workDefinitionMapper;
            _prescriptionMapper = prescriptionMapper;
            _seasonMapper = seasonMapper;
            _varietyLocatorMapper = varietyLocatorMapper;
        }

        /// <summary>
        /// setupPath is passed only to the boundary, flag and guidance mappers, and the unit system
        /// is copied onto the result unchanged in both return paths.
        /// </summary>
        public ISetupModel Map(SetupFile setupFile, string setupPath, UnitSystem? importSettingsUnitOfMeasureSystem)
        {
            // A null file gives null, unlike a file without a setup section, which still yields a
            // model.
            if (setupFile == null)
                return null;

            // Mapped before the setup check so that the source-app display information is kept in
            // the reduced model too.
            var displayInformation = _displayInformationMapper.Map(setupFile.SourceApp);
            var comSetup = setupFile.Setup;
            if (comSetup == null)
            {
                // Only these two properties are set here; every entity collection is left as the
                // SetupModel constructor leaves it.
                return new ObjectModel.Setup.SetupModel
                       {
                           DisplayInformation = displayInformation,
                           UnitOfMeasureSystem = importSettingsUnitOfMeasureSystem
                       };
            }

            // Created before any mapper runs because most of them receive it as a parameter.
            var setupModel = new ObjectModel.Setup.SetupModel {UnitOfMeasureSystem = importSettingsUnitOfMeasureSystem};

            // Clients, farms and fields are assigned first, so mappers called later with
            // setupModel find these collections set, while properties assigned further down still
            // hold whatever they held before.
            setupModel.Clients = _clientMapper.Map(comSetup, setupModel);
            setupModel.Farms = _farmMapper.Map(comSetup, setupModel);
            setupModel.Fields = _fieldMapper.Map(comSetup, setupModel);
            setupModel.OperationalBoundaries = _boundaryMapper.Map(comSetup, setupModel, setupPath);
            // Brands have no source in the card setup and always start as an empty list;
            // ProductDetails, ReferenceLayers, SequenceDefinitions and SurfaceWaterManagements
            // below are handled the same way.
            setupModel.Brands = new List<Brand>();
            // The same product-type mapper serves both chemical and fertilizer types, each from
            // its own input list.
            setupModel.ChemicalTypes = _productTypeMapper.Map(comSetup.ChemicalType);
            setupModel.CreatedDateTime = SetupModelCreatedDateTime(comSetup);
            setupModel.Crops = _cropMapper.Map(comSetup.Crop);
            // Products are mapped after crops and chemical types are assigned, so both are present
            // on setupModel when this mapper receives it.
            setupModel.Products = _productsMapper.Map(comSetup, setupModel);
            setupModel.DisplayInformation = displayInformation;
            setupModel.FertilizerTypes = _productTypeMapper.Map(comSetup.FertilizerType);
            setupModel.FlagCategories = _flagCategoryMapper.Map(comSetup.FlagCategory);
            // Flags are mapped after flag categories, which are already on setupModel at this
            // point.
            setupModel.Flags = _flagInstanceMapper.Map(comSetup, setupModel, setupPath);
            setupModel.Guidance = _guidanceMapper.Map(comSetup, setupModel, setupPath);
            // Implement types, models and implements run in this order, as do machine types,
            // models and machines below, so each later step can find the earlier ones on
            // setupModel.
            setupModel.ImplementTypes = _implementTypeMapper.Map(comSetup, setupModel);
            setupModel.ImplementModels = _implementModelMapper.Map(comSetup, setupModel);
            setupModel.Implements = _implementMapper.Map(comSetup, setupModel);
            // Jobs get the job list, the whole setup and the partly built model.
            setupModel.Jobs = _jobMapper.Map(comSetup.Job, comSetup, setupModel);
            setupModel.MachineTypes = _machineTypeMapper.Map(comSetup, setupModel);
            setupModel.MachineModels = _machineModelMapper.Map(comSetup, setupModel);
            setupModel.Machines = _machineMapper.Map(comSetup, setupModel);
            setupModel.Operators = _operatorMapper.Map(comSetup.Operator);
            setupModel.Prescriptions = _prescriptionMapper.Map(comSetup.Prescription, setupModel);
            setupModel.ProductDetails = new List<ProductDetails>();
            setupModel.ReferenceLayers = new List<ReferenceLayer>();
            setupModel.RTKAssignments = _rtkAssignmentMapper.Map(comSetup.RTKAssignments);
            // The file-level schema version is passed only to the base-station mapper, so it is
            // the only mapper here that can treat data differently by file version.
            setupModel.RTKBaseStations = _rtkBaseStationMapper.Map(comSetup.RTKBaseStations, setupFile.FileSchemaVersion);
            setupModel.SequenceDefinitions = new List<SequenceDefinition>();
            setupModel.SurfaceWaterManagements = new List<SurfaceWaterManagement>();
            // Tasks are mapped near the end, after products, fields, implements, machines,
            // operators, jobs and prescriptions are already on setupModel.
            setupModel.Tasks = _taskMapper.Map(comSetup, setupModel);
            setupModel.UserDefinedTypes = _userDefinedTypeMapper.Map(comSetup.UserDefinedType);
            setupModel.SettingsConfigurations = _settingsCongfigurationMapper.Map(comSetup.SettingsConfiguration);
            // RowSenses come from the card model's RowMap list.
            setupModel.RowSenses = _rowSenseMapper.Map(comSetup.RowMap);
            setupModel.WorkDefinitions = _workDefinitionMapper.Map(comSetup.WorkDefinition);
            setupModel.Seasons = _seasonMapper.Map(comSetup.Season);
            setupModel.VarietyLocator = _varietyLocatorMapper.Map(comSetup.VarietyLocator);

            return setupModel;
        }

        /// <summary>
        /// Example: a setup whose CreatedDateTime is left at default(DateTime), which equals
        /// DateTime.MinValue, gets the current UTC time, so importing the same file twice can give
        /// different creation times; any later value is kept as it is.
        /// </summary>
        private static DateTime SetupModelCreatedDateTime(SetupModel setup)
        {
            if (setup.CreatedDateTime > DateTime.MinValue)
                return setup.CreatedDateTime;
            return DateTime.UtcNow;
        }
    }
}
