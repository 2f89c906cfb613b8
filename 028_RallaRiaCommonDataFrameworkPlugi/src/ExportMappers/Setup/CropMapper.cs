/*
 * Builds crop models for every distinct crop found either in the crop list or referenced by a
 * variety. Each crop gets the varieties whose Crop has the same Id. Names pass through
 * NameSanitizer, the entity mapper receives the names of crops already in setup, and a missing
 * weight is replaced by a zero value in the lb1bu-1 unit. Variety models come from the crop
 * variety mapper, which reuses ones already held in setup.
 */
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Setup;
using RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.Factories;
using RallaRia.CommonDataFramework.Plugins.RCDMapper.Extensions;
using RallaRia.Representation.RepresentationSystem;
using RallaRia.Representation.UnitSystem;
using System.Collections.Generic;
using System.Linq;

namespace RallaRia.CommonDataFramework.Plugins.RCDMapper.ExportMappers.Setup
{
    public class CropMapper : ICropMapper
    {
        private readonly IRcdModelFactory _factory;
        private readonly ICropVarietyMapper _cropVarietyMapper;
        private readonly IEntityMapper _entityMapper;

        public CropMapper(IRcdModelFactory factory) : this(factory, new CropVarietyMapper(factory), new EntityMapper())
        {
        }

        public CropMapper(IRcdModelFactory factory, ICropVarietyMapper cropVarietyMapper, IEntityMapper entityMapper)
        {
            _cropVarietyMapper = cropVarietyMapper;
            _entityMapper = entityMapper;
            _factory = factory;
        }

        public IList<ICrop> Map(IList<Crop> crops, IList<CropVariety> cropVarieties, ISetup setup)
        {
            // Example: crops [A(Id 1)] and varieties [v1→A, v2→B(Id 2), v3→null] give the
            // candidates A, A, B, null, which are reduced to A and B.
            IList<Crop> allCrops = GetAllCrops(crops, cropVarieties);

            if (!allCrops.Any())
            {
                return new List<ICrop>();
            }

            return allCrops.Select(c => Map(c, cropVarieties, setup)).ToList();
        }

        private IList<Crop> GetAllCrops(IEnumerable<Crop> crops, IEnumerable<CropVariety> cropVarieties)
        {
            List<Crop> cropList = new List<Crop>();
            if (crops != null)
            {
                cropList.AddRange(crops);
            }

            if (cropVarieties != null)
            {
                // Every variety entry must itself be non-null; only its Crop may be null, and such
                // nulls are dropped below.
                cropList.AddRange(cropVarieties.Select(c => c.Crop));
            }

            return cropList.Where(c => c != null).DistinctBy(c => c.Id).ToList();
        }

        private ICrop Map(Crop crop, IEnumerable<CropVariety> cropVarieties, ISetup setup)
        {
            // setup.Crops must be non-null; the name list is rebuilt for each crop.
            List<string> cropNames = setup.Crops.Select(c => c.Name).ToList();
            ICrop cropModel = CreateCrop(crop, cropNames);
            cropModel.Varieties = MapCropVarieties(crop, cropVarieties, setup);
            return cropModel;
        }

        private IList<ICropVariety> MapCropVarieties(Crop crop, IEnumerable<CropVariety> cropVarieties, ISetup setup)
        {
            if (cropVarieties == null)
            {
                return new List<ICropVariety>();
            }

            // Varieties with a null Crop are skipped; with the example above, A receives v1 and B
            // receives v2.
            var varieties = cropVarieties.Where(c => c.Crop != null).Where(c => c.Crop.Id == crop.Id).ToList();

            return _cropVarietyMapper.Map(varieties, setup);
        }

        private ICrop CreateCrop(Crop crop, IList<string> cropNames)
        {
            if (crop == null) 
                throw new System.ArgumentNullException("crop");

            ICrop cropModel = _factory.CreateCrop((int)crop.Id, NameSanitizer.Clean(crop.Name));

            _entityMapper.Map(crop, cropModel, cropNames);

            // A missing LegacyId becomes the default of its type, and Weight is never left null.
            cropModel.LegacyTag = crop.LegacyId.GetValueOrDefault();
            cropModel.StandardPayableMoisture = crop.StandardPayableMoisture;
            cropModel.Weight = crop.Weight ?? CreateDefaultWeight();

            return cropModel;
        }

        private VariableNumber CreateDefaultWeight()
        {
            return new VariableNumber(RepresentationInstanceList.vrCropWeightVolume, UnitSystemManager.Instance.UnitOfMeasures["lb1bu-1"], 0d);
        }
    }
}
