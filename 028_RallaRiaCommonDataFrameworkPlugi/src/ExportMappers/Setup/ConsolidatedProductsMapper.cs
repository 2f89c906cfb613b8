/*
 * Turns product-related source data (fertilizers, chemicals, their product types, product mixes,
 * crops with varieties, and brands) into output model lists. It forwards each input, with the
 * shared setup, to one dedicated mapper per kind. It holds only the seven mapper references fixed
 * at construction, and every public method is a single pass-through returning its mapper's result.
 * Most methods take one list, but chemicals and product mixes are both mapped from the whole
 * Products object, and crops take the crop list together with the variety list.
 */
using System.Collections.Generic;
using RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.Factories;
using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Setup;
using RallaRia.CommonDataFramework.ObjectModel.Setup;

namespace RallaRia.CommonDataFramework.Plugins.RCDMapper.ExportMappers.Setup
{
    public class ConsolidatedProductsMapper : IConsolidatedProductsMapper
    {
        private readonly IChemicalMapper _chemicalMapper;
        private readonly IFertilizerMapper _fertilizerMapper;
        private readonly IFertilizerTypeMapper _fertilizerTypeMapper;
        private readonly IChemicalTypeMapper _chemicalTypeMapper;
        private readonly IProductMixMapper _productMixMapper;
        private readonly ICropMapper _cropMapper;
        private readonly IBrandMapper _brandMapper;

        /// <summary>
        /// Builds one default mapper per kind from the same model factory and chains to the
        /// injecting constructor; nothing else happens here.
        /// </summary>
        public ConsolidatedProductsMapper(IRcdModelFactory factory) : this(new ChemicalMapper(factory),
                                                                           new FertilizerMapper(factory), 
                                                                           new FertilizerTypeMapper(factory), 
                                                                           new ChemicalTypeMapper(factory), 
                                                                           new ProductMixMapper(factory),
                                                                           new CropMapper(factory), 
                                                                           new BrandMapper(factory))
        {
            
        }

        /// <summary>
        /// There are no null checks: a null mapper fails only when its Map method is called.
        /// </summary>
        public ConsolidatedProductsMapper(IChemicalMapper chemicalMapper, 
                                          IFertilizerMapper fertilizerMapper, 
                                          IFertilizerTypeMapper fertilizerTypeMapper, 
                                          IChemicalTypeMapper chemicalTypeMapper, 
                                          IProductMixMapper productMixMapper, 
                                          ICropMapper cropMapper, 
                                          IBrandMapper brandMapper)
        {
            _chemicalMapper = chemicalMapper;
            _fertilizerMapper = fertilizerMapper;
            _fertilizerTypeMapper = fertilizerTypeMapper;
            _chemicalTypeMapper = chemicalTypeMapper;
            _productMixMapper = productMixMapper;
            _cropMapper = cropMapper;
            _brandMapper = brandMapper;
        }

        /// <summary>
        /// Fertilizer types and chemical types share the ProductType input and IProductType output
        /// but go through separate mappers.
        /// </summary>
        public IList<IProductType> MapFertilizerTypes(IList<ProductType> fertilizerTypes, ISetup setup)
        {
            return _fertilizerTypeMapper.Map(fertilizerTypes, setup);
        }

        public IList<IFertilizer> MapFertilizers(IList<Fertilizer> fertilizers, ISetup setup)
        {
            return _fertilizerMapper.Map(fertilizers, setup);
        }

        public IList<IChemical> MapChemicals(Products products, ISetup setup)
        {
            return _chemicalMapper.Map(products, setup);
        }

        public IList<IProductType> MapChemicalTypes(IList<ProductType> chemicalTypes, ISetup setup)
        {
            return _chemicalTypeMapper.Map(chemicalTypes, setup);
        }

        public IList<ICrop> MapCrops(IList<Crop> crops, IList<CropVariety> cropVarieties, ISetup setup)
        {
            // Both lists go to the crop mapper together because it also collects crops that are
            // only reachable through a variety's Crop.
            return _cropMapper.Map(crops, cropVarieties, setup);
        }

        public IList<IBrand> MapBrands(IList<Brand> brands, ISetup setup)
        {
            return _brandMapper.Map(brands, setup);
        }

        public IList<IProductMix> MapProductMixes(Products products, ISetup setup)
        {
            // This reads from the same Products object as MapChemicals; the two calls are
            // independent of each other here.
            return _productMixMapper.Map(products, setup);
        }
    }
}
