/*
 * Fills one ADAPT catalog from a RallaRia setup model by handing each part of the model to a
 * dedicated mapper. Map runs these steps in a fixed order against the same catalog instance. Their
 * return values are discarded, so each step must add its results to the catalog itself, as
 * BrandMapper does through AddToCollection. The class holds no state beyond the mappers it was
 * built with, so one instance can map several setup models in turn.
 */
using RallaRia.CommonDataFramework.AdaptMapper.Export.Converters;
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using AgGatewayModel = AgGateway.ADAPT.ApplicationDataModel;

namespace RallaRia.CommonDataFramework.AdaptMapper.Export.Mappers
{
    public class CatalogMapper : ICatalogMapper
    {
        /// <summary>
        /// One collaborator per kind of setup data; each is set once in the constructor and only
        /// read afterwards.
        /// </summary>
        private readonly IBrandMapper _brandMapper;
        private readonly ICropMapper _cropMapper;
        private readonly IFarmMapper _farmMapper;
        private readonly IFieldBoundaryMapper _fieldBoundaryMapper;
        private readonly IFieldMapper _fieldMapper;
        private readonly IGrowerMapper _growerMapper;
        private readonly IGuidanceGroupMapper _guidanceGroupMapper;
        private readonly IImplementMapper _implementMapper;
        private readonly IImplementModelMapper _implementModelMapper;
        private readonly IMachineMapper _machineMapper;
        private readonly IMachineModelMapper _machineModelMapper;
        private readonly IOutOfBoxConverter _outOfBoxConverter;
        private readonly ICropProtectionProductMapper _cropProtectionProductMapper;
        private readonly ICropNutritionProductMapper _cropNutritionProductMapper;
        private readonly ICropVarietyProductMapper _cropVarietyProductMapper;
        private readonly IMixProductMapper _mixProductMapper;
        private readonly IPersonMapper _personMapper;

        /// <summary>
        /// Builds every collaborator with its own parameterless constructor, so callers who need no
        /// substitutes get the default mapping for every step.
        /// </summary>
        public CatalogMapper() :
            this(new BrandMapper(),
                new CropMapper(),
                new FarmMapper(),
                new FieldBoundaryMapper(),
                new FieldMapper(),
                new GrowerMapper(),
                new GuidanceGroupMapper(),
                new ImplementMapper(),
                new ImplementModelMapper(),
                new MachineMapper(),
                new MachineModelMapper(),
                new OutOfBoxConverter(),
                new CropProtectionProductMapper(),
                new CropNutritionProductMapper(),
                new CropVarietyProductMapper(),
                new MixProductMapper(),
                new PersonMapper())
        {
        }

        /// <summary>
        /// Takes each step as an interface so any single step can be swapped out; arguments are
        /// stored as given, with no null checks.
        /// </summary>
        public CatalogMapper(IBrandMapper brandMapper, ICropMapper cropMapper, IFarmMapper farmMapper,
            IFieldBoundaryMapper fieldBoundaryMapper,
            IFieldMapper fieldMapper, IGrowerMapper growerMapper, IGuidanceGroupMapper guidanceGroupMapper,
            IImplementMapper implementMapper, IImplementModelMapper implementModelMapper, IMachineMapper machineMapper,
            IMachineModelMapper machineModelMapper, IOutOfBoxConverter outOfBoxConverter,
            ICropProtectionProductMapper cropProtectionProductMapper,
            ICropNutritionProductMapper cropNutritionProductMapper, ICropVarietyProductMapper cropVarietyProductMapper,
            IMixProductMapper mixProductMapper, IPersonMapper personMapper)
        {
            _brandMapper = brandMapper;
            _cropMapper = cropMapper;
            _farmMapper = farmMapper;
            _fieldBoundaryMapper = fieldBoundaryMapper;
            _fieldMapper = fieldMapper;
            _growerMapper = growerMapper;
            _guidanceGroupMapper = guidanceGroupMapper;
            _implementMapper = implementMapper;
            _implementModelMapper = implementModelMapper;
            _machineMapper = machineMapper;
            _machineModelMapper = machineModelMapper;
            _outOfBoxConverter = outOfBoxConverter;
            _cropProtectionProductMapper = cropProtectionProductMapper;
            _cropNutritionProductMapper = cropNutritionProductMapper;
            _cropVarietyProductMapper = cropVarietyProductMapper;
            _mixProductMapper = mixProductMapper;
            _personMapper = personMapper;
        }

        /// <summary>
        /// Reading setupModel.Products on the first line means a null setupModel throws
        /// NullReferenceException before the catalog is touched.
        /// </summary>
        public void Map(ISetupModel setupModel, string profile, AgGatewayModel.ADM.Catalog catalog)
        {
            // Only the product steps are guarded; when Products is null all four are skipped
            // together, while the steps below still run.
            if (setupModel.Products != null)
            {
                _cropProtectionProductMapper.Map(catalog, setupModel.Products.Chemicals, Context.Setup);
                _cropNutritionProductMapper.Map(catalog, setupModel.Products.Fertilizers, Context.Setup);
                _cropVarietyProductMapper.Map(catalog, setupModel.Products.CropVarieties, Context.Setup);
                _mixProductMapper.Map(catalog, setupModel.Products.ProductMixes, Context.Setup);
            }
            // Brands are passed even when null; BrandMapper then returns an empty list and adds
            // nothing to the catalog.
            _brandMapper.Map(setupModel.Brands, catalog);
            _growerMapper.Map(setupModel.Clients, catalog, Context.Setup);
            _cropMapper.Map(setupModel.Crops, catalog, Context.Setup);
            _farmMapper.Map(setupModel.Farms, catalog, Context.Setup);
            // The field and boundary steps receive the whole setup model rather than one
            // collection from it.
            _fieldMapper.Map(setupModel, catalog, Context.Setup);
            _fieldBoundaryMapper.Map(setupModel, catalog);
            _guidanceGroupMapper.Map(setupModel.Guidance, catalog);
            _implementMapper.Map(setupModel.Implements, catalog, Context.Setup);
            _implementModelMapper.Map(setupModel.ImplementModels, catalog);
            _machineMapper.Map(setupModel.Machines, catalog);
            _machineModelMapper.Map(setupModel.MachineModels, catalog);
            _outOfBoxConverter.ConvertMachineTypes(setupModel.MachineTypes);
            _personMapper.Map(setupModel.Operators, catalog);
            // A null profile falls back to a fixed name: profile "Spring" gives Description
            // "Spring", and null gives "Default".
            catalog.Description = profile ?? "Default";
        }
    }
}
