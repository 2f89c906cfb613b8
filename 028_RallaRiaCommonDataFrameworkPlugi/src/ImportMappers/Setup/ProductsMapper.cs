/*
 * Builds the object-model Products container from either a whole setup or a single log operation,
 * sending each product kind to its own mapper. Each kind goes through its own injected mapper, and
 * every call also receives the setup model. The setup path carries whole collections across. The
 * log-operation path gathers at most a couple of products per kind from the operation's own
 * product and its product-in-use, then removes duplicate ids.
 */
using System.Collections.Generic;
using System.Linq;
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Log;
using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Setup;
using RallaRia.CommonDataFramework.Plugins.RCDMapper.Extensions;

namespace RallaRia.CommonDataFramework.Plugins.RCDMapper.ImportMappers.Setup
{
    public class ProductsMapper : IProductsMapper
    {
        private readonly IChemicalMapper _chemicalMapper;
        private readonly IFertilizerMapper _fertilizerMapper;
        private readonly ICropVarietyMapper _cropVarietyMapper;
        private readonly IProductMixMapper _productMixMapper;
        private readonly ICropMapper _cropMapper;

        /// <summary>
        /// The parameterless constructor wires up the concrete mappers. The other constructor lets
        /// substitutes be passed in instead.
        /// </summary>
        public ProductsMapper() : this(new ChemicalMapper(), new FertilizerMapper(), new CropVarietyMapper(), new ProductMixMapper(), new CropMapper())
        {
        }

        public ProductsMapper(IChemicalMapper chemicalMapper, IFertilizerMapper fertilizerMapper, ICropVarietyMapper cropVarietyMapper,
            IProductMixMapper productMixMapper, ICropMapper cropMapper)
        {
            _chemicalMapper = chemicalMapper;
            _fertilizerMapper = fertilizerMapper;
            _cropVarietyMapper = cropVarietyMapper;
            _productMixMapper = productMixMapper;
            _cropMapper = cropMapper;
        }

        /// <summary>
        /// A missing source collection becomes a null list here, not an empty one. Varieties are
        /// built from setup.Crops, and no separate crop list is produced.
        /// </summary>
        public Products Map(ISetup setup, ISetupModel setupModel)
        {
            return new Products
            {
                Chemicals = setup.Chemicals == null ? null : _chemicalMapper.Map(setup.Chemicals, setupModel),
                Fertilizers = setup.Fertilizers == null ? null : _fertilizerMapper.Map(setup.Fertilizers, setupModel),
                CropVarieties = setup.Crops == null ? null : _cropVarietyMapper.Map(setup.Crops, setupModel),
                ProductMixes = setup.ProductMixes == null ? null : _productMixMapper.Map(setup.ProductMixes, setupModel)
            };
        }

        /// <summary>
        /// Unlike the setup overload, every list here is non-null but may be empty.
        /// </summary>
        public Products Map(ILogOperation logOperation, ISetupModel setupModel)
        {
            return new Products
            {
                Chemicals = MapChemical(logOperation, setupModel),
                CropVarieties = MapCropVariety(logOperation, setupModel),
                Fertilizers = MapFertilizer(logOperation, setupModel),
                ProductMixes = MapProductMix(logOperation, setupModel)
            };
        }


        /// <summary>
        /// The list collects the operation's product, if it is a chemical, followed by the
        /// product-in-use, if that is a chemical. Only the in-use copy gets Active set from
        /// IsInUse. For example, if both refer to chemical id X, there are two entries with id X
        /// before the final step and one after it.
        /// </summary>
        private List<Chemical> MapChemical(ILogOperation logOperation, ISetupModel setupModel)
        {
            var chemicals = new List<Chemical>();

            var chemical = logOperation.Product as IChemical;
            if (chemical != null)
            {
                chemicals.Add(_chemicalMapper.Map(chemical, setupModel));
            }
            if (logOperation.ProductInfoUse?.Product is IChemical)
            {
                var productInUse = _chemicalMapper.Map((IChemical)logOperation.ProductInfoUse.Product, setupModel);
                productInUse.Active = logOperation.ProductInfoUse.IsInUse;
                chemicals.Add(productInUse);
            }

            // Removes entries with a repeated Id, so a product that is both the operation's
            // product and the in-use product appears once.
            return chemicals.DistinctBy(c => c.Id).ToList();
        }

        /// <summary>
        /// Follows the same two-source pattern as the chemical list, with Active taken from IsInUse
        /// on the in-use entry only.
        /// </summary>
        private List<Fertilizer> MapFertilizer(ILogOperation logOperation, ISetupModel setupModel)
        {
            var fertilizers = new List<Fertilizer>();

            var fertilizer = logOperation.Product as IFertilizer;
            if (fertilizer != null)
            {
                fertilizers.Add(_fertilizerMapper.Map(fertilizer, setupModel));
            }
            if (logOperation.ProductInfoUse?.Product is IFertilizer)
            {
                var productInUse = _fertilizerMapper.Map((IFertilizer)logOperation.ProductInfoUse.Product, setupModel);
                productInUse.Active = logOperation.ProductInfoUse.IsInUse;
                fertilizers.Add(productInUse);
            }

            return fertilizers.DistinctBy(f => f.Id).ToList();
        }

        private List<CropVariety> MapCropVariety(ILogOperation logOperation, ISetupModel setupModel)
        {
            var cropVarieties = new List<CropVariety>();
            // The crop is mapped once and shared by both variety mappings, and this happens even
            // when no variety is added.
            var crop = _cropMapper.Map(logOperation.Crop, setupModel);
            if (logOperation.CropVariety != null)
            {
                cropVarieties.Add(_cropVarietyMapper.Map(logOperation.CropVariety, crop, setupModel));
            }
            // A variety in use is attached to the operation's crop, not to a crop of its own.
            if (logOperation.ProductInfoUse?.Product is ICropVariety)
            {
                var productInUse = _cropVarietyMapper.Map((ICropVariety)logOperation.ProductInfoUse.Product, crop, setupModel);
                productInUse.Active = logOperation.ProductInfoUse.IsInUse;
                cropVarieties.Add(productInUse);
            }

            return cropVarieties.DistinctBy(c => c.Id).ToList();
        }

        /// <summary>
        /// Only ProductMixUse is read here, so the list has zero or one entry and needs no
        /// duplicate removal.
        /// </summary>
        private List<ProductMix> MapProductMix(ILogOperation logOperation, ISetupModel setupModel)
        {
            var productMixes = new List<ProductMix>();

            if (logOperation.ProductMixUse != null)
            {
                productMixes.Add(_productMixMapper.Map(logOperation.ProductMixUse, setupModel));
            }

            return productMixes;
        }
    }
}
