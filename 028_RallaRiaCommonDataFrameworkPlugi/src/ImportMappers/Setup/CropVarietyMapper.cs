/*
 * Converts crop varieties from the RCD setup model into common-model CropVariety objects. The list
 * overload maps all crops once, flattens each crop's Varieties, maps each variety with the
 * single-item Map and then attaches the matching mapped Crop by ID. The single-item Map builds the
 * base entity through EntityMapper, copies the flag and reference fields, and hands Brand and
 * ProductDetails to injected mappers along with the shared setup model. Nothing here looks up or
 * adds varieties in the setup model, so each call yields new CropVariety instances.
 */
using System.Collections.Generic;
using System.Linq;
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Setup;
using RallaRia.Representation.RepresentationSystem;
using ICropVariety = RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Setup.ICropVariety;

namespace RallaRia.CommonDataFramework.Plugins.RCDMapper.ImportMappers.Setup
{
    public class CropVarietyMapper : ICropVarietyMapper
    {
        private readonly ICropMapper _cropMapper;
        private readonly IBrandMapper _brandMapper;
        private readonly IProductDetailsMapper _productDetailsMapper;
        private readonly EntityMapper _entityMapper;

        /// <summary>
        /// The parameterless constructor wires in the concrete mappers; the other overload lets
        /// them be substituted.
        /// </summary>
        public CropVarietyMapper()
            : this(new CropMapper(), new BrandMapper(), new ProductDetailsMapper())
        {
        }

        public CropVarietyMapper(ICropMapper cropMapper, IBrandMapper brandMapper, IProductDetailsMapper productDetailsMapper)
        {
            _cropMapper = cropMapper;
            _brandMapper = brandMapper;
            _productDetailsMapper = productDetailsMapper;
            // EntityMapper is created here rather than injected, so it cannot be replaced through
            // the constructor.
            _entityMapper = new EntityMapper();
        }

        public List<CropVariety> Map(IList<ICrop> crops, ISetupModel setupModel)
        {
            if (crops == null)
            {
                // A null crop list gives an empty list, not null.
                return new List<CropVariety>();
            }

            // All crops are mapped once up front so each variety can find its Crop in this list
            // instead of mapping its crop again.
            var commonModelCrops = _cropMapper.Map(crops, setupModel);

            // SelectMany flattens per-crop results, e.g. two crops with 3 and 2 varieties give one
            // list of 5.
            return crops.SelectMany(c => MapCropVarieties(c, commonModelCrops, setupModel)).ToList();
        }

        public CropVariety Map(ICropVariety cropVariety, Crop crop, ISetupModel setupModel)
        {
            var commonModelCropVariety = _entityMapper.Map<CropVariety>(cropVariety);

            commonModelCropVariety.IsGMO = cropVariety.GMO;
            // The Specified flags are set true unconditionally, so a false GMO or Treated value is
            // still marked as present.
            commonModelCropVariety.IsGMOSpecified = true;
            commonModelCropVariety.Crop = crop;
            commonModelCropVariety.Brand = _brandMapper.Map(cropVariety.Brand, setupModel);
            commonModelCropVariety.ReferenceId = cropVariety.RefID;
            commonModelCropVariety.ReferenceIdSpecified = true;
            commonModelCropVariety.IsTreated = cropVariety.Treated;
            commonModelCropVariety.IsTreatedSpecified = true;
            commonModelCropVariety.SeedWeight = MapSeedWeight(cropVariety.DefaultSeedLot);
            commonModelCropVariety.ProductDetails = _productDetailsMapper.Map(cropVariety.ProductDetails, setupModel);

            return commonModelCropVariety;
        }

        private IEnumerable<CropVariety> MapCropVarieties(ICrop crop, IEnumerable<Crop> commonModelCrops, ISetupModel setupModel)
        {
            if (crop.Varieties == null)
            {
                // A crop whose Varieties is null contributes no entries.
                return new List<CropVariety>();
            }

            return crop.Varieties.Select(cv => MapCropVariety(cv, crop, commonModelCrops, setupModel)).ToList();
        }

        private CropVariety MapCropVariety(ICropVariety cropVariety, ICrop crop, IEnumerable<Crop> commonModelCrops, ISetupModel setupModel)
        {
            // Crop is passed as null here and set on the next line from the pre-mapped crops.
            var mappedCropVariety = Map(cropVariety, null, setupModel);
            // Matches on the mapped Id against the source crop ID; if none matches, Crop stays
            // null.
            mappedCropVariety.Crop = commonModelCrops.FirstOrDefault(c => c.Id == crop.ID);
            return mappedCropVariety;
        }

        private List<VariableNumber> MapSeedWeight(IDefaultSeedLot seedLot)
        {
            if (seedLot?.SeedWeight == null)
            {
                // A missing seed lot or SeedWeight gives null rather than an empty list.
                return null;
            }

            // Values are added in a fixed order (seeds per container, seeds per weight, weight per
            // container, weight per thousand seeds), skipping nulls, so the list can be empty and
            // a position does not tell which measure it holds.
            var seedWeightList = new List<VariableNumber>();

            if (seedLot.SeedWeight.SeedsPerContainer != null)
            {
                seedWeightList.Add(seedLot.SeedWeight.SeedsPerContainer);
            }

            if (seedLot.SeedWeight.SeedsPerWeight != null)
            {
                seedWeightList.Add(seedLot.SeedWeight.SeedsPerWeight);
            }

            if (seedLot.SeedWeight.WeightPerContainer != null)
            {
                seedWeightList.Add(seedLot.SeedWeight.WeightPerContainer);
            }

            if (seedLot.SeedWeight.WeightPerThousandSeeds != null)
            {
                seedWeightList.Add(seedLot.SeedWeight.WeightPerThousandSeeds);
            }

            return seedWeightList;
        }
    }
}
