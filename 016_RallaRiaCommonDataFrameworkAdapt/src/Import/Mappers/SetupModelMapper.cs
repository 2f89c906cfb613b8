/*
 * Builds one setup model from an ADAPT catalog, its optional documents and reference layers. It
 * does this by handing each part of the catalog to a specialised mapper and then filling in lists
 * derived from what those mappers returned. Fields are mapped first because guidance and jobs both
 * take the mapped fields. Machines and implements are mapped after leaving out device elements
 * that act as equipment-configuration frames. The product post-processing runs in a fixed order:
 * carrier chemical types are copied first, then chemical and fertilizer type lists are collected
 * from the updated chemicals and fertilizers.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using AgGateway.ADAPT.ApplicationDataModel.ADM;
using AgGateway.ADAPT.ApplicationDataModel.Equipment;
using AgGateway.ADAPT.ApplicationDataModel.Logistics;
using AgGateway.ADAPT.ApplicationDataModel.Products;
using AgGateway.ADAPT.ApplicationDataModel.ReferenceLayers;
using RallaRia.CommonDataFramework.AdaptMapper.Extensions;
using RallaRia.CommonDataFramework.AdaptMapper.Import.Converters;
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using Chemical = RallaRia.CommonDataFramework.ObjectModel.Setup.Chemical;
using Crop = RallaRia.CommonDataFramework.ObjectModel.Setup.Crop;
using Fertilizer = RallaRia.CommonDataFramework.ObjectModel.Setup.Fertilizer;
using Field = RallaRia.CommonDataFramework.ObjectModel.Setup.Field;
using ProductType = RallaRia.CommonDataFramework.ObjectModel.Setup.ProductType;
using ReferenceLayer = AgGateway.ADAPT.ApplicationDataModel.ReferenceLayers.ReferenceLayer;

namespace RallaRia.CommonDataFramework.AdaptMapper.Import.Mappers
{
    public class SetupModelMapper : ISetupModelMapper
    {
        /// <summary>
        /// The sixteen collaborators are stored exactly as passed and never checked for null, so a
        /// null mapper fails only when CreateSetupModel reaches it.
        /// </summary>
        private readonly IClientMapper _clientMapper;
        private readonly IFarmMapper _farmMapper;
        private readonly IFieldMapper _fieldMapper;
        private readonly IBoundaryMapper _boundaryMapper;
        private readonly IBrandMapper _brandMapper;
        private readonly IOutOfBoxDataConverter _outOfBoxDataConverter;
        private readonly IGuidanceMapper _guidanceMapper;
        private readonly IImplementMapper _implementMapper;
        private readonly IMachineMapper _machineMapper;
        private readonly IOperatorMapper _operatorMapper;
        private readonly IVarietyLocatorMapper _varietyLocatorMapper;
        private readonly ITaskMapper _taskMapper;
        private readonly IProductsMapper _productsMapper;
        private readonly IJobMapper _jobMapper;
        private readonly IFlagSessionMapper _flagSessionMapper;
        private readonly IPrescriptionMapper _prescriptionMapper;

        /// <summary>
        /// Wires up the default concrete mapper for every dependency by chaining to the injecting
        /// constructor.
        /// </summary>
        public SetupModelMapper()
            : this(new ClientMapper(),
                new FarmMapper(),
                new FieldMapper(),
                new BoundaryMapper(),
                new BrandMapper(),
                new OutOfBoxDataConverter(),
                new GuidanceMapper(),
                new ImplementMapper(),
                new MachineMapper(),
                new OperatorMapper(),
                new VarietyLocatorMapper(),
                new TaskMapper(),
                new ProductsMapper(),
                new JobMapper(),
                new FlagSessionMapper(),
                new PrescriptionMapper()
            )
        {
        }

        /// <summary>
        /// Lets callers and tests supply their own mapper implementations, in the same order as the
        /// fields.
        /// </summary>
        public SetupModelMapper(IClientMapper clientMapper,
            IFarmMapper farmMapper,
            IFieldMapper fieldMapper,
            IBoundaryMapper boundaryMapper,
            IBrandMapper brandMapper,
            IOutOfBoxDataConverter outOfBoxDataConverter,
            IGuidanceMapper guidanceMapper,
            IImplementMapper implementMapper,
            IMachineMapper machineMapper,
            IOperatorMapper operatorMapper,
            IVarietyLocatorMapper varietyLocatorMapper,
            ITaskMapper taskMapper,
            IProductsMapper productsMapper,
            IJobMapper jobMapper,
            IFlagSessionMapper flagSessionMapper,
            IPrescriptionMapper prescriptionMapper)
        {
            _clientMapper = clientMapper;
            _farmMapper = farmMapper;
            _fieldMapper = fieldMapper;
            _boundaryMapper = boundaryMapper;
            _brandMapper = brandMapper;
            _outOfBoxDataConverter = outOfBoxDataConverter;
            _guidanceMapper = guidanceMapper;
            _implementMapper = implementMapper;
            _machineMapper = machineMapper;
            _operatorMapper = operatorMapper;
            _varietyLocatorMapper = varietyLocatorMapper;
            _taskMapper = taskMapper;
            _productsMapper = productsMapper;
            _jobMapper = jobMapper;
            _flagSessionMapper = flagSessionMapper;
            _prescriptionMapper = prescriptionMapper;
        }

        /// <summary>
        /// Public entry point; all work happens in CreateSetupModel.
        /// </summary>
        public SetupModel Map(Catalog catalog, Documents documents, IEnumerable<ReferenceLayer> referenceLayers)
        {
            return CreateSetupModel(catalog, documents, referenceLayers);
        }

        #region Private Members

        /// <summary>
        /// The catalog must be non-null since its members are read directly, while documents and
        /// referenceLayers may be null.
        /// </summary>
        private SetupModel CreateSetupModel(Catalog catalog, Documents documents, IEnumerable<ReferenceLayer> referenceLayers)
        {
            // Mapped before the initializer so the same field list can feed Fields, Guidance and
            // Jobs.
            var fields = _fieldMapper.Map(catalog, catalog.Fields, Context.Setup);
            // Gathers the device element ids used by equipment configurations; MapImplements and
            // MapMachines exclude any element whose reference id is in this list.
            var frameEquipmentIds = catalog.EquipmentConfigurationGroups.SelectMany(x => x.EquipmentConfigurations).ToList()
                .GetDeviceElementConfigurations(catalog)
                .Select(x => x.DeviceElementId).ToList();
            // Null when documents is null; the job and task mappers receive it as is.
            var workOrders = documents?.WorkOrders;

            // A null layer set becomes an empty list so the shape and raster filters always get a
            // list.
            var referenceLayerList = referenceLayers == null
                ? new List<ReferenceLayer>()
                : referenceLayers.ToList();

            var implements = MapImplements(catalog, frameEquipmentIds);
            var machines = MapMachines(catalog, frameEquipmentIds);

            // Keeps a crop when it has no setup-or-documentation marker at all, or when one of its
            // markers carries the Setup value. For example, a crop marked only Documentation is
            // dropped, while an unmarked crop is kept.
            var crops = catalog.Crops?.Where(x => !x.ContextItems.Any(y => y.Code == ContextItemCodes.IsSetupOrDoc) ||
                                                  x.ContextItems.Any(ci => ci.Code == ContextItemCodes.IsSetupOrDoc && ci.Value == Context.Setup.ToString())).ToList();

            // Models and types are derived from the implements and machines mapped above rather
            // than read again from the catalog.
            var setupModel = new SetupModel
            {
                OperationalBoundaries = _boundaryMapper.Map(catalog, catalog.FieldBoundaries),
                Brands = _brandMapper.Map(catalog.Brands),
                Clients = _clientMapper.Map(catalog.Growers, Context.Setup),
                Crops = crops?.Select(_outOfBoxDataConverter.ConvertCrop).ToList(),
                Farms = _farmMapper.Map(catalog, catalog.Farms, Context.Setup),
                Fields = fields,
                Flags = _flagSessionMapper.Map(GetShapeReferenceLayers(referenceLayerList), catalog),
                Guidance = _guidanceMapper.Map(catalog, fields),
                Implements = implements,
                ImplementModels = implements!= null ? implements.Select(x => x.ImplementModel).Where(x => x != null).CDFDistinctBy(x => x.Id).ToList() : new List<ImplementModel>(),
                ImplementTypes = implements == null ? new List<ImplementType>() : 
                                                        implements.Where(x => x?.ImplementType != null).Select(x=>x.ImplementType)
                                                        .Concat(machines?.Where(m => m?.MachineType?.ImplementTypes != null).SelectMany(m => m.MachineType.ImplementTypes) ?? new List<ImplementType>())
                                                        .CDFDistinctBy(x => x.Name).ToList(),
                Jobs = _jobMapper.Map(catalog, documents, workOrders, fields),
                Machines = machines,
                MachineModels = machines != null ? machines.Select(x => x.MachineModel).Where(x => x != null).CDFDistinctBy(x => x.Id).ToList() : new List<MachineModel>(),
                MachineTypes = machines != null ? machines.Select(x => x.MachineType).Where(x => x != null).CDFDistinctBy(x => x.Name).ToList(): new List<MachineType>(),
                Operators = _operatorMapper.Map(catalog.Persons),
                Products = _productsMapper.Map(catalog),
                Tasks = _taskMapper.Map(documents, catalog, workOrders),
                VarietyLocator = _varietyLocatorMapper.Map(catalog, GetRasterReferenceLayers(referenceLayerList)),
                DisplayInformation = MapDisplayInformation()
            };

            // Must run before GetChemicalTypes, because it rewrites chemical types that
            // GetChemicalTypes then collects.
            SetCarrierProductTypes(setupModel);
            setupModel.ChemicalTypes = GetChemicalTypes(setupModel);
            setupModel.FertilizerTypes = GetFertilizerTypes(setupModel);
            // Flags are set in the initializer, so categories can only be read after it.
            setupModel.FlagCategories = GetFlagCategories(setupModel.Flags);
            setupModel.Prescriptions = GetPrescriptionLayers(catalog);
            return setupModel;
        }

        /// <summary>
        /// Every display field is set to an empty string; no catalog data is read here.
        /// </summary>
        private DisplayInformation MapDisplayInformation()
        {
            return new DisplayInformation
            {
                DisplayName = "",
                SourceApplication = "",
                SourceApplicationID = "",
                Version = "",
            };
        }

        /// <summary>
        /// Produces at most one prescription per catalog field. For example, three fields where
        /// only one yields layers give a single prescription.
        /// </summary>
        private List<Prescription> GetPrescriptionLayers(Catalog catalog)
        {
            var prescriptions = new List<Prescription>();
            // A null or empty field list gives an empty list, not null.
            if (catalog.Fields == null || !catalog.Fields.Any())
            {
                return prescriptions;
            }
            foreach (var field in catalog.Fields)
            {
                // Fields whose mapper result is null or empty are skipped, so no prescription
                // without layers is added.
                var prescriptionLayers = _prescriptionMapper.Map(field, catalog);
                if (prescriptionLayers == null || !prescriptionLayers.Any())
                {
                    continue;
                }

                // StringGuid is newly generated on each call, so mapping the same catalog twice
                // gives different values.
                var prescription = new Prescription
                {
                    TaggedEntity = field?.Id.FindRallaRiaId().ToString(),
                    PrescriptionLayers = prescriptionLayers,
                    Name = "",
                    StringGuid = Guid.NewGuid().ToString()
                };
                prescriptions.Add(prescription);
            }

            return prescriptions;

        }

        /// <summary>
        /// One category per flag in the same order, with no de-duplication. Three flags sharing a
        /// category give three entries.
        /// </summary>
        private List<FlagCategory> GetFlagCategories(List<FlagInstance> flagSessionLayers)
        {
            if (flagSessionLayers == null || !flagSessionLayers.Any())
            {
                return new List<FlagCategory>();
            }
            return flagSessionLayers.Select(flagSessionLayer => (FlagCategory)flagSessionLayer.FlagCategory).ToList();
        }

        /// <summary>
        /// Compares exact runtime types, so subclasses of ShapeReferenceLayer are not included.
        /// </summary>
        private List<ReferenceLayer> GetShapeReferenceLayers(List<ReferenceLayer> referenceLayers)
        {
            if (referenceLayers == null || !referenceLayers.Any())
            {
                return new List<ReferenceLayer>();
            }
            return referenceLayers.Where(a => a.GetType() == typeof(ShapeReferenceLayer)).ToList();
        }

        /// <summary>
        /// Exact type match as for shapes; only RasterReferenceLayer instances are passed on to the
        /// variety locator mapper.
        /// </summary>
        private List<ReferenceLayer> GetRasterReferenceLayers(List<ReferenceLayer> referenceLayers)
        {
            if (referenceLayers == null || !referenceLayers.Any())
            {
                return new List<ReferenceLayer>();
            }

            return referenceLayers.Where(a => a.GetType() == typeof(RasterReferenceLayer)).ToList();
        }

        /// <summary>
        /// Selects Machine device elements that are neither frame equipment nor marked
        /// Documentation. Elements with null ContextItems count as setup items.
        /// </summary>
        private List<ObjectModel.Setup.Machine> MapMachines(Catalog catalog, IEnumerable<int> frameEquipmentIds)
        {
            var machineDeviceElements = catalog.DeviceElements
                                        .Where(x =>!frameEquipmentIds.Contains(x.Id.ReferenceId) && 
                                               x.DeviceElementType == DeviceElementTypeEnum.Machine && 
                                                (x.ContextItems == null || !x.ContextItems.Any(ci => ci.Code == ContextItemCodes.IsSetupOrDoc && ci.Value == Context.Documentation.ToString())))
                                        .ToList();
            
            return _machineMapper.Map(catalog, machineDeviceElements);
        }

        /// <summary>
        /// Map all implements that are not marked as documentation only
        /// </summary>
        private List<ObjectModel.Setup.Implement> MapImplements(Catalog catalog, IEnumerable<int> frameEquipmentIds)
        {
            var implementDeviceElements = catalog.DeviceElements
                                            .Where(x => !frameEquipmentIds.Contains(x.Id.ReferenceId) && 
                                                        x.DeviceElementType == DeviceElementTypeEnum.Implement)
                                            .Where(x => x.ContextItems == null || !x.ContextItems.Any(ci => ci.Code == ContextItemCodes.IsSetupOrDoc && ci.Value == Context.Documentation.ToString()))
                                            .ToList();
            // The filtered elements are passed to the implement mapper together with the catalog.
            return _implementMapper.Map(catalog, implementDeviceElements);
        }

        /// <summary>
        /// Instead of having all of the chemical types listed twice, instead use
        /// the values from the already found chemical types used by chemicals
        /// </summary>
        /// <param name="setupModel"></param>
        /// <returns></returns>
        private static List<ProductType> GetChemicalTypes(SetupModel setupModel)
        {
            return setupModel.Products.Chemicals.Select(x => x.ChemicalType).CDFDistinctBy(x => x.Id).ToList();
        }

        /// <summary>
        /// Instead of having all of the fertilizer types listed twice, instead use
        /// the values from the already found fertilizer types used by fertilizers
        /// </summary>
        /// <param name="setupModel"></param>
        /// <returns></returns>
        private static List<ProductType> GetFertilizerTypes(SetupModel setupModel)
        {
            return setupModel.Products.Fertilizers.Select(x => x.FertilizerType).CDFDistinctBy(x => x.Id).ToList();
        }

        /// <summary>
        /// Some APIs use the products from Growers Data API, instead of the ones in Dataphase Data API. 
        /// These products aren't recognized as valid carriers because the Dataphase Data API chemical types don't match.
        /// Therefore, set the carrier chemical types to the base chemicals chemical types.
        /// </summary>
        /// <param name="setupModel"></param>
        private static void SetCarrierProductTypes(SetupModel setupModel)
        {
            // ToList takes the carriers up front. Mixes without a carrier are skipped below.
            foreach (var carrier in setupModel.Products.ProductMixes.Select(x => x.Carrier).ToList())
            {
                if (carrier == null)
                {
                    continue;
                }

                // SingleOrDefault throws if more than one chemical shares the carrier product's
                // Id. If none matches, the carrier is left alone.
                var product =
                    setupModel.Products.Chemicals.SingleOrDefault(x => x.Id == carrier.Product.Id);

                if (product == null)
                {
                    continue;
                }

                // The cast throws InvalidCastException when the carrier's product is not a
                // Chemical.
                product.ChemicalType = ((Chemical) carrier.Product).ChemicalType;
            }
        }

        #endregion
    }
}
