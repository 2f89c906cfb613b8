/*
 * Assembles the common-model Products container by running four sub-mappers, for chemicals, crop
 * varieties, fertilizers and product mixes. Each one works over the same protobuf setup model and
 * the common setup model under construction. Every collection comes from its own mapper, and this
 * class adds nothing beyond grouping the results.
 */
using ComSetupModel = RallaRia.CommonDataFramework.ObjectModel.Setup;
using Gen4Cards = RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.SetupModel;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.Import.SetupModelMappers
{
    public class ProductsMapper : IProductsMapper
    {
        private readonly IChemicalMapper _chemicalMapper;
        private readonly ICropVarietyMapper _cropVarietyMapper;
        private readonly IFertilizerMapper _fertilizerMapper;
        private readonly IProductMixMapper _productMixMapper;

        public ProductsMapper() : this(new ChemicalMapper(), new CropVarietyMapper(), new FertilizerMapper(), new ProductMixMapper())
        {

        }

        public ProductsMapper(IChemicalMapper chemicalMapper, ICropVarietyMapper cropVarietyMapper, IFertilizerMapper fertilizerMapper, IProductMixMapper productMixMapper)
        {
            _chemicalMapper = chemicalMapper;
            _cropVarietyMapper = cropVarietyMapper;
            _fertilizerMapper = fertilizerMapper;
            _productMixMapper = productMixMapper;
        }

        public ComSetupModel.Products Map(Gen4Cards.SetupModel gen4SetupModel, ComSetupModel.SetupModel comSetupModel)
        {
            // Object initializer assignments run in the order written, so chemicals are mapped
            // first, then crop varieties, fertilizers and mixes. gen4SetupModel is not checked for
            // null here, so null handling rests with each sub-mapper.
            return new ComSetupModel.Products
            {
                Chemicals = _chemicalMapper.Map(gen4SetupModel, comSetupModel),
                CropVarieties = _cropVarietyMapper.Map(gen4SetupModel, comSetupModel),
                Fertilizers = _fertilizerMapper.Map(gen4SetupModel, comSetupModel),
                ProductMixes = _productMixMapper.Map(gen4SetupModel, comSetupModel)
            };
        }
    }
}
