/*
 * Builds an RCD setup from a common-model setup by running a fixed series of specialised mappers
 * against one factory-created ISetup. Clients, farms and fields go first, then product data, then
 * equipment, then user-defined types, flags, operators, tasks, jobs and finally display
 * information. Each mapper is handed the partly built setup, so this order fixes what is already
 * present when each one runs. Most sections are mapped only when their source is non-null, leaving
 * the setup's own value otherwise; clients, farms and fields are always passed through.
 */
using System;
using System.Linq;
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.Factories;
using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Setup;
using RallaRia.CommonDataFramework.Plugins.RCDMapper.ExportMappers.Factories;
using RcdDisplayInformation = RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Setup.DisplayInformation;

namespace RallaRia.CommonDataFramework.Plugins.RCDMapper.ExportMappers.Setup
{
    public class SetupMapper : ISetupMapper
    {
        /// <summary>
        /// Sub-mappers, each converting one part of the setup; all are set once in the constructor.
        /// </summary>
        private readonly IClientFarmFieldMapper _clientFarmFieldMapper;
        private readonly IRcdModelFactory _rcdModelFactory;
        private readonly IConsolidatedProductsMapper _consolidatedProductsMapper;
        private readonly IConsolidatedEquipmentmentMapper _consolidatedEquipmentMapper;
        private readonly IUserDefinedTypeMapper _userDefinedTypeMapper;
        private readonly IFlagMapper _flagMapper;
        private readonly IProductDetailsMapper _productDetailsMapper;
        private readonly IConsolidatedActivityMapper _consolidatedActivityMapper;

        /// <summary>
        /// Default wiring: every sub-mapper is built with the same model factory, and the equipment
        /// and activity mappers also get the mapper factory.
        /// </summary>
        public SetupMapper(IRcdModelFactory rcdModelFactory, IMapperFactory mapperFactory)
            : this(new ClientFarmFieldMapper(rcdModelFactory),
                new ConsolidatedProductsMapper(rcdModelFactory),
                new ConsolidatedEquipmentmentMapper(rcdModelFactory, mapperFactory),
                new ConsolidatedActivityMapper(rcdModelFactory, mapperFactory),
                new UserDefinedTypeMapper(rcdModelFactory),
                new FlagMapper(rcdModelFactory),
                new ProductDetailsMapper(rcdModelFactory), rcdModelFactory)
        {
        }


        public SetupMapper(IClientFarmFieldMapper clientFarmFieldMapper,
            IConsolidatedProductsMapper consolidatedProductsMapper,
            IConsolidatedEquipmentmentMapper consolidatedEquipmentMapper,
            IConsolidatedActivityMapper consolidatedActivityMapper, IUserDefinedTypeMapper userDefinedTypeMapper,
            IFlagMapper flagMapper, IProductDetailsMapper productDetailsMapper,
            IRcdModelFactory rcdModelFactory)
        {
            _clientFarmFieldMapper = clientFarmFieldMapper;
            _consolidatedProductsMapper = consolidatedProductsMapper;
            _consolidatedEquipmentMapper = consolidatedEquipmentMapper;
            _consolidatedActivityMapper = consolidatedActivityMapper;
            _userDefinedTypeMapper = userDefinedTypeMapper;
            _flagMapper = flagMapper;
            _productDetailsMapper = productDetailsMapper;
            _rcdModelFactory = rcdModelFactory;
        }

        /// <summary>
        /// Returns a new setup on every call; commonModelSetup must not be null, since its members
        /// are read without checks.
        /// </summary>
        public ISetup Map(ISetupModel commonModelSetup)
        {
            var rcdSetup = _rcdModelFactory.CreateSetup();
            MapClientsFarmsAndFields(commonModelSetup, rcdSetup);
            MapProducts(commonModelSetup, rcdSetup);
            MapEquipments(commonModelSetup, rcdSetup);
            if (commonModelSetup.UserDefinedTypes != null)
            {
                rcdSetup.UserDefinedTypes = _userDefinedTypeMapper.Map(commonModelSetup.UserDefinedTypes, rcdSetup);
            }
            if (commonModelSetup.FlagCategories != null)
            {
                rcdSetup.Flags = _flagMapper.Map(commonModelSetup.FlagCategories, rcdSetup);
            }
            if (commonModelSetup.Operators != null)
            {
                rcdSetup.Operators = _consolidatedActivityMapper.MapOperators(commonModelSetup.Operators, rcdSetup);
            }
            
            if (commonModelSetup.Tasks != null)
            {
                // A task is kept only when no job's WorkDescription equals the task Id as a
                // string; for example, a job with WorkDescription "42" drops the task whose Id
                // prints as 42. When Jobs is null, the ?. chain yields null, which is not true, so
                // every task is kept.
                var editableTasks =
                    commonModelSetup.Tasks.Where(
                        x => commonModelSetup.Jobs?.Select(y => y.WorkDescription).Contains(x.Id.ToString()) != true)
                        .ToList();

                // If every task is claimed by a job, Tasks is not assigned and keeps whatever the
                // factory-created setup holds.
                if (editableTasks.Any())
                {
                    rcdSetup.Tasks = _consolidatedActivityMapper.MapTasks(editableTasks, rcdSetup);
                }
            }

            // Jobs are mapped from the whole common setup rather than from the Jobs list alone,
            // and only after operators and tasks are in place.
            if (commonModelSetup.Jobs != null && commonModelSetup.Jobs.Any())
            {
                rcdSetup.Jobs = _consolidatedActivityMapper.MapJobs(commonModelSetup, rcdSetup);
            }

            rcdSetup.DisplayInformation = MapDisplayInformation(commonModelSetup);

            return rcdSetup;
        }

        private static RcdDisplayInformation MapDisplayInformation(ISetupModel cdfSetup)
        {
            // Without source display information, the export still gets a record with an empty
            // name and version, and with the string form of a default Guid as SourceApplication.
            if (cdfSetup.DisplayInformation == null)
            {
                return new RcdDisplayInformation
                {
                    DisplayName = string.Empty,
                    SourceApplication = new Guid().ToString(),
                    Version = string.Empty
                };
            }

            return new RcdDisplayInformation
            {
                DisplayName = cdfSetup.DisplayInformation.DisplayName,
                SourceApplication = cdfSetup.DisplayInformation.SourceApplication,
                Version = cdfSetup.DisplayInformation.Version
            };
        }

        /// <summary>
        /// Sequences come first, then implement types, models and implements, then machine types,
        /// models and machines; each call gets the setup holding everything mapped before it.
        /// </summary>
        private void MapEquipments(ISetupModel cdfSetup, ISetup eicSetup)
        {
            if (cdfSetup.SequenceDefinitions != null)
            {
                eicSetup.Sequences = _consolidatedEquipmentMapper.MapSequences(cdfSetup.SequenceDefinitions, eicSetup);
            }

            if (cdfSetup.ImplementTypes != null)
            {
                eicSetup.ImplementTypes = _consolidatedEquipmentMapper.MapImplementTypes(cdfSetup.ImplementTypes, eicSetup);
            }

            if (cdfSetup.ImplementModels != null)
            {
                eicSetup.ImplementModels = _consolidatedEquipmentMapper.MapImplementModels(cdfSetup.ImplementModels, eicSetup);
            }

            if (cdfSetup.Implements != null)
            {
                eicSetup.Implements = _consolidatedEquipmentMapper.MapImplements(cdfSetup.Implements, eicSetup);
            }

            if (cdfSetup.MachineTypes != null)
            {
                eicSetup.MachineTypes = _consolidatedEquipmentMapper.MapMachineTypes(cdfSetup.MachineTypes, eicSetup);
            }

            if (cdfSetup.MachineModels != null)
            {
                eicSetup.MachineModels = _consolidatedEquipmentMapper.MapMachineModels(cdfSetup.MachineModels, eicSetup);
            }

            if (cdfSetup.Machines != null)
            {
                eicSetup.Machines = _consolidatedEquipmentMapper.MapMachines(cdfSetup.Machines, eicSetup);
            }
        }

        private void MapProducts(ISetupModel cdfSetup, ISetup eicSetup)
        {
            // Product details, brands, chemical types and fertilizer types do not depend on
            // Products and are mapped even when it is null.
            if (cdfSetup.ProductDetails != null)
            {
                eicSetup.ProductDetails = _productDetailsMapper.Map(cdfSetup.ProductDetails, eicSetup);
            }

            if (cdfSetup.Brands != null)
            {
                eicSetup.Brands = _consolidatedProductsMapper.MapBrands(cdfSetup.Brands, eicSetup);
            }

            if (cdfSetup.ChemicalTypes != null)
            {
                eicSetup.ChemicalTypes = _consolidatedProductsMapper.MapChemicalTypes(cdfSetup.ChemicalTypes, eicSetup);
            }

            if (cdfSetup.FertilizerTypes != null)
            {
                eicSetup.FertilizerTypes = _consolidatedProductsMapper.MapFertilizerTypes(cdfSetup.FertilizerTypes, eicSetup);
            }

            // Past this point Products is non-null; crops are skipped when Products is null, even
            // if Crops has entries.
            if (cdfSetup.Products == null) return;

            if (cdfSetup.Products != null)
            {
                // Chemicals are taken from the whole Products object, not from a sub-list.
                eicSetup.Chemicals = _consolidatedProductsMapper.MapChemicals(cdfSetup.Products, eicSetup);
            }

            if (cdfSetup.Products.Fertilizers != null)
            {
                eicSetup.Fertilizers = _consolidatedProductsMapper.MapFertilizers(cdfSetup.Products.Fertilizers, eicSetup);
            }

            // Either source is enough, so MapCrops may receive null for Crops or for
            // CropVarieties.
            if (cdfSetup.Crops != null || cdfSetup.Products.CropVarieties != null)
            {
                eicSetup.Crops = _consolidatedProductsMapper.MapCrops(cdfSetup.Crops, cdfSetup.Products.CropVarieties, eicSetup);
            }

            if (cdfSetup.Products.ProductMixes != null)
            {
                // Product mixes are mapped last among products, once chemicals, fertilizers and
                // crops are already in the setup.
                eicSetup.ProductMixes = _consolidatedProductsMapper.MapProductMixes(cdfSetup.Products, eicSetup);
            }
        }

        private void MapClientsFarmsAndFields(ISetupModel commonModelSetup, ISetup eicSetup)
        {
            // Unlike the other sections, these have no null checks: the mappers receive Clients,
            // Farms and Fields as they are, and their results are always assigned.
            eicSetup.Clients = _clientFarmFieldMapper.MapClients(commonModelSetup.Clients, eicSetup);
            eicSetup.Farms = _clientFarmFieldMapper.MapFarms(commonModelSetup.Farms, eicSetup);
            eicSetup.Fields = _clientFarmFieldMapper.MapFields(commonModelSetup.Fields, eicSetup);
        }
    }
}
