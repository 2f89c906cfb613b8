/*
 * Produces crop variety models, reusing one that setup already holds under the same Id and
 * otherwise building a new one from the source variety. A new model gets a sanitized name and
 * entity data checked against every variety name currently in setup. It takes GMO and treated
 * flags only when the source has them, and a brand from the brand mapper. It also gets a fresh
 * default seed lot with seed weights sorted by representation, and product details when present.
 * Any failure while building is rethrown as an EntityMappingException carrying the variety's Id
 * and name.
 */
using RallaRia.CommonDataFramework.ObjectModel.Exceptions;
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Setup;
using RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.Factories;
using RallaRia.Representation.RepresentationSystem;
using System;
using System.Collections.Generic;
using System.Linq;

namespace RallaRia.CommonDataFramework.Plugins.RCDMapper.ExportMappers.Setup
{
    public class CropVarietyMapper : ICropVarietyMapper
    {
        private readonly IRcdModelFactory _factory;
        private readonly IBrandMapper _brandMapper;
        private readonly IProductDetailsMapper _productDetailsMapper;
        private readonly IEntityMapper _entityMapper;

        public CropVarietyMapper(IRcdModelFactory factory) : this(factory, new BrandMapper(factory), new ProductDetailsMapper(factory), new EntityMapper())
        {
        }

        public CropVarietyMapper(IRcdModelFactory factory, IBrandMapper brandMapper, IProductDetailsMapper productDetailsMapper, IEntityMapper entityMapper)
        {
            _factory = factory;
            _brandMapper = brandMapper;
            _productDetailsMapper = productDetailsMapper;
            _entityMapper = entityMapper;
        }

        public IList<ICropVariety> Map(IList<CropVariety> cropVarieties, ISetup setup)
        {
            // A null list throws from Select; null entries come through as null elements, so the
            // output has the same length and order as the input.
            return cropVarieties.Select(c => Map(c, setup)).ToList();
        }

        public ICropVariety Map(CropVariety cropVariety, ISetup setup)
        {
            if (cropVariety == null)
            {
                return null;
            }

            // A newly created variety is not added to setup by this method, so a later call with
            // the same Id builds another model unless something else stores it.
            return setup.FindCropVariety(cropVariety.Id) ??
                   CreateCropVariety(cropVariety, setup);
        }

        private ICropVariety CreateCropVariety(CropVariety cropVariety, ISetup setup)
        {
            try
            {
                List<string> allCropVarietyNames = GetAllVarietyNames(setup).ToList();
                // ToList materializes the lazy name query, so the names are a snapshot of setup
                // taken for each created variety.
                ICropVariety cropVarietyModel = _factory.CreateCropVariety(cropVariety.Id, NameSanitizer.Clean(cropVariety.Name));
                _entityMapper.Map(cropVariety, cropVarietyModel, allCropVarietyNames);

                // When IsGMO or IsTreated has no value, the model keeps whatever the factory set.
                if (cropVariety.IsGMO.HasValue)
                {
                    cropVarietyModel.GMO = cropVariety.IsGMO.Value;
                }

                if (cropVariety.IsTreated.HasValue)
                {
                    cropVarietyModel.Treated = cropVariety.IsTreated.Value;
                }

                cropVarietyModel.RefID = cropVariety.ReferenceId.GetValueOrDefault();
                cropVarietyModel.Brand = _brandMapper.Map(cropVariety.Brand, setup);
                // The seed lot must be created before its SeedWeight is set on the next line,
                // since that assignment goes through DefaultSeedLot.
                cropVarietyModel.DefaultSeedLot = _factory.CreateDefaultSeedLot();
                cropVarietyModel.DefaultSeedLot.SeedWeight = GetSeedWeight(cropVariety.SeedWeight);

                if (cropVariety.ProductDetails != null)
                {
                    cropVarietyModel.ProductDetails = _productDetailsMapper.Map(cropVariety.ProductDetails, setup);
                }

                return cropVarietyModel;
            }
            catch (Exception ex)
            {
                // The original exception is kept as the inner exception and its message is copied,
                // so callers see which variety failed and why.
                throw new EntityMappingException(cropVariety.Id.ToString(), cropVariety.Name, EntityType.CropVariety, ex.Message, ex);
            }
        }

        /// <summary>
        /// A null collection gives a null seed weight, while an empty one gives an empty model from
        /// the factory.
        /// </summary>
        private ISeedWeight GetSeedWeight(IEnumerable<VariableNumber> seedWeights)
        {
            if (seedWeights == null)
            {
                return null;
            }

            ISeedWeight model = _factory.CreateSeedWeight();
            foreach (VariableNumber seedWeight in seedWeights)
            {
                // Each entry is matched by its representation's DomainId; per-container, per-bag
                // and per-sack counts all land in SeedsPerContainer, and the mass variants
                // likewise in WeightPerContainer. Later matches overwrite earlier ones:
                // [SeedsPerBag 80000, SeedsPerSack 50000] leaves SeedsPerContainer at the sack
                // value, and entries matching none are ignored.
                if (RepresentationInstanceList.vrSeedsPerContainer.DomainId == seedWeight.Representation.DomainId)
                {
                    model.SeedsPerContainer = seedWeight;
                }
                if (RepresentationInstanceList.vrSeedsPerMass.DomainId == seedWeight.Representation.DomainId)
                {
                    model.SeedsPerWeight = seedWeight;
                }
                if (RepresentationInstanceList.vrSeedsPerBag.DomainId == seedWeight.Representation.DomainId)
                {
                    model.SeedsPerContainer = seedWeight;
                }
                if (RepresentationInstanceList.vrSeedsPerSack.DomainId == seedWeight.Representation.DomainId)
                {
                    model.SeedsPerContainer = seedWeight;
                }
                if (RepresentationInstanceList.vrMassPerContainer.DomainId == seedWeight.Representation.DomainId)
                {
                    model.WeightPerContainer = seedWeight;
                }
                if (RepresentationInstanceList.vrMassPer1000Seeds.DomainId == seedWeight.Representation.DomainId)
                {
                    model.WeightPerThousandSeeds = seedWeight;
                }
                if (RepresentationInstanceList.vrMassPerBag.DomainId == seedWeight.Representation.DomainId)
                {
                    model.WeightPerContainer = seedWeight;
                }
                if (RepresentationInstanceList.vrMassPerSack.DomainId == seedWeight.Representation.DomainId)
                {
                    model.WeightPerContainer = seedWeight;
                }
            }

            return model;
        }

        private IEnumerable<string> GetAllVarietyNames(ISetup setup)
        {
            if (setup.Crops == null) return Enumerable.Empty<string>();

            // Crops whose Varieties is null are skipped rather than failing.
            return setup.Crops
                .Where(c => c.Varieties != null)
                .SelectMany(c => c.Varieties)
                .Select(v => v.Name);
        }
    }
}
