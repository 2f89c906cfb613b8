/*
 * Assembles a complete setup model from an imported setup by running one specialised mapper per
 * section in a fixed order. A single SetupModel is created first, carrying the unit system, and is
 * handed to most of the mappers so they can reach sections already stored on it. Each section is
 * assigned only after its mapper returns, so a mapper sees just the sections assigned above it,
 * and this makes the order of the calls significant.
 */
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Setup;
using System.Linq;
using RallaRia.Representation.UnitSystem;

namespace RallaRia.CommonDataFramework.Plugins.RCDMapper.ImportMappers.Setup
{
    public class SetupMapper : ISetupMapper
    {

        /// <summary>
        /// One mapper per setup section; the constructor sets each of them once, and they are only
        /// read afterwards.
        /// </summary>
        private readonly IClientMapper _clientMapper;
        private readonly IFieldMapper _fieldMapper;
        private readonly IFarmMapper _farmMapper;
        private readonly IOperatorMapper _operatorMapper;
        private readonly IMachineMapper _machineMapper;
        private readonly IImplementMapper _implementMapper;
        private readonly ITaskMapper _taskMapper;
        private readonly IProductsMapper _productsMapper;
        private readonly IUserDefinedTypeMapper _userDefinedTypeMapper;
        private readonly IBrandMapper _brandMapper;
        private readonly IJobMapper _jobMapper;
        private readonly ISequenceDefinitionMapper _sequenceDefinitionMapper;
        private readonly IFlagCategoryMapper _flagCategoryMapper;
        private readonly IProductDetailsMapper _productDetailsMapper;
        private readonly IChemicalTypeMapper _chemicalTypeMapper;
        private readonly IFertilizerTypeMapper _fertilizerTypeMapper;
        private readonly IImplementTypeMapper _implementTypeMapper;
        private readonly IImplementModelMapper _implementModelMapper;
        private readonly IMachineTypeMapper _machineTypeMapper;
        private readonly IMachineModelMapper _machineModelMapper;
        private readonly ICropMapper _cropMapper;
        private readonly IFlagInstanceMapper _flagInstanceMapper;

        /// <summary>
        /// Puts a fresh concrete mapper into every slot of the injecting constructor, so each
        /// SetupMapper owns its own mapper instances, including its own SequenceDefinitionMapper.
        /// </summary>
        public SetupMapper() : this(new ClientMapper(), new FieldMapper(), new FarmMapper(), new OperatorMapper(),
            new MachineMapper(), new ImplementMapper(), new TaskMapper(), new ProductsMapper(), new BrandMapper(),
            new UserDefinedTypeMapper(), new JobMapper(), new SequenceDefinitionMapper(), new FlagCategoryMapper(),
            new ProductDetailsMapper(), new ChemicalTypeMapper(), new FertilizerTypeMapper(), new ImplementTypeMapper(),
            new ImplementModelMapper(), new MachineTypeMapper(), new MachineModelMapper(), new CropMapper(),
            new FlagInstanceMapper())
        {
        }
        /// <summary>
        /// Stores each mapper as given with no null checks, so a null mapper fails only when Map
        /// reaches a section that uses it.
        /// </summary>
        public SetupMapper(IClientMapper clientMapper, IFieldMapper fieldMapper, IFarmMapper farmMapper, IOperatorMapper operatorMapper, IMachineMapper machineMapper, IImplementMapper implementMapper, ITaskMapper taskMapper, IProductsMapper productsMapper, IBrandMapper brandMapper, IUserDefinedTypeMapper userDefinedTypeMapper, IJobMapper jobMapper, ISequenceDefinitionMapper sequenceDefinitionMapper, IFlagCategoryMapper flagCategoryMapper, IProductDetailsMapper productDetailsMapper, IChemicalTypeMapper chemicalTypeMapper, IFertilizerTypeMapper fertilizerTypeMapper, IImplementTypeMapper implementTypeMapper, IImplementModelMapper implementModelMapper, IMachineTypeMapper machineTypeMapper, IMachineModelMapper machineModelMapper, ICropMapper cropMapper, IFlagInstanceMapper flagInstanceMapper)
        {
            _productsMapper = productsMapper;
            _brandMapper = brandMapper;
            _userDefinedTypeMapper = userDefinedTypeMapper;
            _jobMapper = jobMapper;
            _sequenceDefinitionMapper = sequenceDefinitionMapper;
            _flagCategoryMapper = flagCategoryMapper;
            _productDetailsMapper = productDetailsMapper;
            _chemicalTypeMapper = chemicalTypeMapper;
            _fertilizerTypeMapper = fertilizerTypeMapper;
            _implementTypeMapper = implementTypeMapper;
            _implementModelMapper = implementModelMapper;
            _machineTypeMapper = machineTypeMapper;
            _machineModelMapper = machineModelMapper;
            _taskMapper = taskMapper;
            _operatorMapper = operatorMapper;
            _clientMapper = clientMapper;
            _fieldMapper = fieldMapper;
            _farmMapper = farmMapper;
            _machineMapper = machineMapper;
            _implementMapper = implementMapper;
            _cropMapper = cropMapper;
            _flagInstanceMapper = flagInstanceMapper;
        }

        /// <summary>
        /// eicSetup must not be null, because its first property read would throw. uomSystem
        /// defaults to null and reaches later mappers through the model's UnitOfMeasureSystem,
        /// which SequenceDefinitionMapper reads for its numeric conversions.
        /// </summary>
        public ISetupModel Map(ISetup eicSetup, UnitSystem? uomSystem = null)
        {
            var setupModel = new SetupModel
            {
                UnitOfMeasureSystem = uomSystem
            };

            // A missing section becomes a null collection rather than an empty one, and its mapper
            // is not called at all.
            setupModel.Operators =
                eicSetup.Operators == null ? null : _operatorMapper.Map(eicSetup.Operators, setupModel);
            setupModel.Clients = eicSetup.Clients == null ? null : _clientMapper.Map(eicSetup.Clients, setupModel);
            setupModel.Farms = eicSetup.Farms == null ? null : _farmMapper.Map(eicSetup.Farms, setupModel);
            setupModel.Fields = eicSetup.Fields == null ? null : _fieldMapper.Map(eicSetup.Fields, setupModel);
            setupModel.Brands = eicSetup.Brands == null ? null : _brandMapper.Map(eicSetup.Brands, setupModel);
            // Crops is the only section materialised with ToList before it is assigned to the
            // model.
            setupModel.Crops = eicSetup.Crops == null ? null : _cropMapper.Map(eicSetup.Crops, setupModel).ToList();
            setupModel.ChemicalTypes =
                eicSetup.ChemicalTypes == null ? null : _chemicalTypeMapper.Map(eicSetup.ChemicalTypes, setupModel);
            setupModel.FertilizerTypes = eicSetup.FertilizerTypes == null
                ? null
                : _fertilizerTypeMapper.Map(eicSetup.FertilizerTypes, setupModel);
            setupModel.ProductDetails = eicSetup.ProductDetails == null
                ? null
                : _productDetailsMapper.Map(eicSetup.ProductDetails, setupModel);
            // Products are mapped unconditionally from the whole setup rather than from one
            // section. They come after crops, chemical types, fertilizer types and product
            // details, which are already on the model at this point.
            setupModel.Products = _productsMapper.Map(eicSetup, setupModel);
            // While running, the sequence mapper adds any definitions it creates to
            // setupModel.SequenceDefinitions. This assignment then replaces that list with the
            // returned one, which holds one entry per sequence in input order.
            setupModel.SequenceDefinitions = eicSetup.Sequences == null
                ? null
                : _sequenceDefinitionMapper.Map(eicSetup.Sequences, setupModel);
            setupModel.ImplementTypes = eicSetup.ImplementTypes == null
                ? null
                : _implementTypeMapper.Map(eicSetup.ImplementTypes, setupModel);
            setupModel.ImplementModels = eicSetup.ImplementModels == null
                ? null
                : _implementModelMapper.Map(eicSetup.ImplementModels, setupModel);
            // Implement types and models are assigned before the implements themselves, and
            // machine types and models before the machines, so they are already on the model when
            // the implement and machine mappers run.
            setupModel.Implements =
                eicSetup.Implements == null ? null : _implementMapper.Map(eicSetup.Implements, setupModel);
            setupModel.MachineTypes = eicSetup.MachineTypes == null
                ? null
                : _machineTypeMapper.Map(eicSetup.MachineTypes, setupModel);
            setupModel.MachineModels = eicSetup.MachineModels == null
                ? null
                : _machineModelMapper.Map(eicSetup.MachineModels, setupModel);
            setupModel.Machines =
                eicSetup.Machines == null ? null : _machineMapper.Map(eicSetup.Machines, setupModel);
            // User-defined types here, and flag categories below, are mapped without the model, so
            // they have no access to any earlier section.
            setupModel.UserDefinedTypes =
                eicSetup.UserDefinedTypes == null ? null : _userDefinedTypeMapper.Map(eicSetup.UserDefinedTypes);
            // Tasks are gated on the Tasks section but mapped from the whole setup. Tasks and jobs
            // come after operators, fields, products, implements and machines are already in place
            // on the model.
            setupModel.Tasks = eicSetup.Tasks == null ? null : _taskMapper.Map(eicSetup, setupModel);
            setupModel.Jobs = eicSetup.Jobs == null ? null : _jobMapper.Map(eicSetup.Jobs, setupModel);
            setupModel.FlagCategories = eicSetup.Flags == null ? null : _flagCategoryMapper.Map(eicSetup.Flags);
            setupModel.CreatedDateTime = eicSetup.CreatedDateTime;
            return setupModel;
        }
    }
}
