/*
 * Builds the exported setup file from a common-model setup. It pairs source application details
 * and schema version numbers with a protobuf setup model assembled by thirty specialised mappers.
 * MapSetup fills that model one section at a time, and many mappers also receive the partly built
 * model. The order of assignments therefore decides which sections already hold data when each of
 * those mappers runs. The parameterless constructor creates a default for every mapper.
 */
using System;
using CommonDataFrameworkMapperPluginInterface.Interfaces;
using RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.SetupModel;
using RallaRia.Representation.RepresentationSystem;
using RallaRia.Representation.UnitSystem;
using ComImplementModel = RallaRia.CommonDataFramework.ObjectModel.Setup.ImplementModel;
using ComISetupModel = RallaRia.CommonDataFramework.ObjectModel.Setup.ISetupModel;
using ProtobufImplementModel = RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.SetupModel.ImplementModel;
using ProtobufSetupModel = RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.SetupModel.SetupModel;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.Export.SetupModelMappers
{
    public class SetupModelMapper : ISetupModelMapper
    {
        /// <summary>
        /// There is one collaborator per setup section, each converting one area of the common
        /// model. The product type mapper serves both chemical and fertilizer types.
        /// </summary>
        private readonly IBoundaryMapper _boundaryMapper;
        private readonly IClientMapper _clientMapper;
        private readonly ICropMapper _cropMapper;
        private readonly IFarmMapper _farmMapper;
        private readonly IFieldMapper _fieldMapper;
        private readonly IFlagCategoryMapper _flagCategoryMapper;
        private readonly IFlagInstanceMapper _flagInstanceMapper;
        private readonly IGuidanceMapper _guidanceMapper;
        private readonly IInputsMapper _inputsMapper;
        private readonly IImplementMapper _implementMapper;
        private readonly IImplementModelMapper _implementModelMapper;
        private readonly IImplementTypeMapper _implementTypeMapper;
        private readonly IJobMapper _jobMapper;
        private readonly IMachineMapper _machineMapper;
        private readonly IMachineModelMapper _machineModelMapper;
        private readonly IMachineTypeMapper _machineTypeMapper;
        private readonly IOperatorMapper _operatorMapper;
        private readonly IProductTypeMapper _productTypeMapper;
        private readonly IRTKAssignmentMapper _rtkAssignmentMapper;
        private readonly IRTKBaseStationMapper _rtkBaseStationMapper;
        private readonly ISourceAppMapper _sourceAppMapper;
        private readonly ISourceInformationMapper _sourceInformationMapper;
        private readonly IUserDefinedTypeMapper _userDefinedTypeMapper;
        private readonly IWorkDescriptorMapper _workDescriptorMapper;
        private readonly ISettingsConfigurationMapper _settingsConfigurationMapper;
        private readonly IRowMapMapper _rowMapMapper;
        private readonly IWorkDefinitionMapper _workDefinitionMapper;
        private readonly IPrescriptionMapper _prescriptionMapper;
        private readonly ISeasonMapper _seasonMapper;
        private readonly IVarietyLocatorMapper _varietyLocatorMapper;

        /// <summary>
        /// Creates one default instance of each of the thirty mappers, in the same order as the
        /// parameters of the injecting constructor.
        /// </summary>
        public SetupModelMapper() : this(new BoundaryMapper(), new ClientMapper(), new CropMapper(), new FarmMapper(),
            new FieldMapper(), new FlagCategoryMapper(), new FlagInstanceMapper(), new GuidanceMapper(),
            new InputsMapper(), new ImplementMapper(), new ImplementModelMapper(),
            new ImplementTypeMapper(), new JobMapper(), new MachineMapper(), new MachineModelMapper(), new MachineTypeMapper(),
            new OperatorMapper(), new ProductTypeMapper(), new RTKAssignmentMapper(), new RTKBaseStationMapper(), new SourceAppMapper(),
            new SourceInformationMapper(), new UserDefinedTypeMapper(), new WorkDescriptorMapper(), new SettingsConfigurationMapper(), new RowMapMapper(), new WorkDefinitionMapper(), new PrescriptionMapper(), new SeasonMapper(), new VarietyLocatorMapper())
        {
        }

        /// <summary>
        /// Arguments are stored without checks, so a null mapper causes a NullReferenceException
        /// only when Map reaches the section that uses it.
        /// </summary>
        public SetupModelMapper(IBoundaryMapper boundaryMapper,
            IClientMapper clientMapper,
            ICropMapper cropMapper,
            IFarmMapper farmMapper,
            IFieldMapper fieldMapper,
            IFlagCategoryMapper flagCategoryMapper,
            IFlagInstanceMapper flagInstanceMapper,
            IGuidanceMapper guidanceMapper,
            IInputsMapper inputsMapper,
            IImplementMapper implementMapper,
            IImplementModelMapper implementModelMapper,
            IImplementTypeMapper implementTypeMapper,
            IJobMapper jobMapper,
            IMachineMapper machineMapper,
            IMachineModelMapper machineModelMapper,
            IMachineTypeMapper machineTypeMapper,
            IOperatorMapper operatorMapper,
            IProductTypeMapper productTypeMapper,
            IRTKAssignmentMapper rtkAssignmentMapper,
            IRTKBaseStationMapper rtkBaseStationMapper,
            ISourceAppMapper sourceAppMapper,
            ISourceInformationMapper sourceInformationMapper,
            IUserDefinedTypeMapper userDefinedTypeMapper,
            IWorkDescriptorMapper workDescriptorMapper,
            ISettingsConfigurationMapper settingsConfigurationMapper,
            IRowMapMapper rowMapMapper,
            IWorkDefinitionMapper workDefinitionMapper,
            IPrescriptionMapper prescriptionMapper,
            ISeasonMapper seasonMapper,
            IVarietyLocatorMapper varietyLocatorMapper)
        {
            _boundaryMapper = boundaryMapper;
            _clientMapper = clientMapper;
            _cropMapper = cropMapper;
            _farmMapper = farmMapper;
            _fieldMapper = fieldMapper;
            _flagCategoryMapper = flagCategoryMapper;
            _flagInstanceMapper = flagInstanceMapper;
            _guidanceMapper = guidanceMapper;
            _inputsMapper = inputsMapper;
            _implementMapper = implementMapper;
            _implementModelMapper = implementModelMapper;
            _implementTypeMapper = implementTypeMapper;
            _jobMapper = jobMapper;
            _machineMapper = machineMapper;
            _machineModelMapper = machineModelMapper;
            _machineTypeMapper = machineTypeMapper;
            _operatorMapper = operatorMapper;
            _productTypeMapper = productTypeMapper;
            _rtkAssignmentMapper = rtkAssignmentMapper;
            _rtkBaseStationMapper = rtkBaseStationMapper;
            _sourceAppMapper = sourceAppMapper;
            _sourceInformationMapper = sourceInformationMapper;
            _userDefinedTypeMapper = userDefinedTypeMapper;
            _workDescriptorMapper = workDescriptorMapper;
            _settingsConfigurationMapper = settingsConfigurationMapper;
            _rowMapMapper = rowMapMapper;
            _workDefinitionMapper = workDefinitionMapper;
            _prescriptionMapper = prescriptionMapper;
            _seasonMapper = seasonMapper;
            _varietyLocatorMapper =  varietyLocatorMapper;
        }

        /// <summary>
        /// setupModel must be non-null because its properties are read directly. DisplayInformation
        /// feeds the source app block here and the SourceInformation section inside MapSetup.
        /// cardPath is handed on unchanged.
        /// </summary>
        public SetupFile Map(ComISetupModel setupModel, string cardPath)
        {
            return new SetupFile()
            {
                SourceApp = _sourceAppMapper.Map(setupModel.DisplayInformation),
                Setup = MapSetup(setupModel, cardPath),
                FileSchemaVersion = MapFileSchemaVersion()
            };
        }

        /// <summary>
        /// Starts from an empty protobuf model and assigns each section in turn. The same setup
        /// object goes to most mappers while it is still being filled.
        /// </summary>
        private ProtobufSetupModel MapSetup(ComISetupModel setupModel, string cardPath)
        {
            var setup = new ProtobufSetupModel();

            // cardPath goes only to the boundary, flag, guidance and variety locator mappers.
            setup.OperationalBoundary = _boundaryMapper.Map(setupModel.OperationalBoundaries, cardPath);
            // OperationalBoundary and ChemicalType are assigned before any mapper receives setup,
            // so every later call can already see them.
            setup.ChemicalType = _productTypeMapper.Map(setupModel.ChemicalTypes);
            // From here on, mappers get the partly built setup, and moving a line changes which
            // sections it already holds. For example, Field runs after Client, Crop and Farm have
            // been assigned.
            setup.Client = _clientMapper.Map(setupModel.Clients, setup);
            setup.CreatedDateTime = SetupModelCreatedDateTime(setupModel);
            setup.Crop = _cropMapper.Map(setupModel.Crops, setup);
            setup.Farm = _farmMapper.Map(setupModel.Farms, setup);
            // The same product type mapper used for chemicals fills the separate FertilizerType
            // list.
            setup.FertilizerType = _productTypeMapper.Map(setupModel.FertilizerTypes);
            setup.Field = _fieldMapper.Map(setupModel.Fields, setup);
            setup.FlagCategory = _flagCategoryMapper.Map(setupModel.FlagCategories, setup);
            // The flag mapper is the only one given both cardPath and the partly built setup.
            setup.Flag = _flagInstanceMapper.Map(setupModel.Flags, cardPath, setup);
            setup.Guidance = _guidanceMapper.Map(setupModel.Guidance, cardPath);
            setup.Inputs = _inputsMapper.Map(setupModel.Products, setup);
            setup.Implement = _implementMapper.Map(setupModel.Implements, setup);
            setup.ImplementModel = _implementModelMapper.Map(setupModel.ImplementModels, setup);
            setup.ImplementType = _implementTypeMapper.Map(setupModel.ImplementTypes, setup);
            // The job, RTK, source information, work descriptor, settings, row map, work
            // definition, prescription and season mappers take no setup argument, so their input
            // does not depend on where they sit in this sequence.
            setup.Job = _jobMapper.Map(setupModel.Jobs);
            setup.Machine = _machineMapper.Map(setupModel.Machines, setup);
            setup.MachineModel = _machineModelMapper.Map(setupModel.MachineModels, setup);
            setup.MachineType = _machineTypeMapper.Map(setupModel.MachineTypes, setup);
            setup.Operator = _operatorMapper.Map(setupModel.Operators, setup);
            setup.RTKAssignments = _rtkAssignmentMapper.Map(setupModel.RTKAssignments);
            setup.RTKBaseStations = _rtkBaseStationMapper.Map(setupModel.RTKBaseStations);
            // Reuses DisplayInformation, the same object that Map passes to the source app mapper.
            setup.SourceInformation = _sourceInformationMapper.Map(setupModel.DisplayInformation);
            setup.UserDefinedType = _userDefinedTypeMapper.Map(setupModel.UserDefinedTypes, setup);
            setup.WorkDescriptor = _workDescriptorMapper.Map(setupModel.Tasks);
            setup.SettingsConfiguration = _settingsConfigurationMapper.Map(setupModel.SettingsConfigurations);
            // The RowSenses collection fills the RowMap section.
            setup.RowMap = _rowMapMapper.Map(setupModel.RowSenses);
            setup.WorkDefinition = _workDefinitionMapper.Map(setupModel.WorkDefinitions);
            setup.Prescription = _prescriptionMapper.Map(setupModel.Prescriptions);
            setup.Season = _seasonMapper.Map(setupModel.Seasons);
            // Mapped last; it receives cardPath but not setup.
            setup.VarietyLocator = _varietyLocatorMapper.Map(setupModel.VarietyLocator, cardPath);

            return setup;
        }

        /// <summary>
        /// A CreatedDateTime equal to DateTime.MinValue is replaced by the current UTC time, so an
        /// unset date yields the moment of export while any later date is kept.
        /// </summary>
        private static DateTime SetupModelCreatedDateTime(ComISetupModel setupModel)
        {
            return setupModel.CreatedDateTime > DateTime.MinValue ? setupModel.CreatedDateTime : DateTime.UtcNow;
        }

        /// <summary>
        /// The version numbers come from the representation, unit system and schema manager
        /// singletons, so the file records whatever versions those report in the running process.
        /// nonProductionCode is always written as 0.
        /// </summary>
        private static FileSchemaContentVersionInfoType MapFileSchemaVersion()
        {
            return new FileSchemaContentVersionInfoType()
            {
                RepresentationSystemVersion = new FileSchemaContentVersionInfoTypeRepresentationSystemVersion()
                {
                    major = RepresentationManager.Instance.SchemaVersion.major, minor = RepresentationManager.Instance.SchemaVersion.minor
                },
                UnitOfMeasureVersion = new FileSchemaContentVersionInfoTypeUnitOfMeasureVersion()
                {
                    major =  UnitSystemManager.Instance.SchemaVersion.major, minor = UnitSystemManager.Instance.SchemaVersion.minor
                },
                FileSchemaContentVersion = SchemaManager.Instance.SchemaContentVersion,
                nonProductionCode = 0
            };
        }
    }
}
