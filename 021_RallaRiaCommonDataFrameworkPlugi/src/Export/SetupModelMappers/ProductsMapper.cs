/*
 * Assembles the protobuf Products container from the object-model Products by delegating to three
 * injected mappers for chemicals, fertilizers and crop varieties. Each of them also receives the
 * setup model.
 */
using RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.SetupModel;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.Export.SetupModelMappers
{
    public class ProductsMapper : IProductsMapper
    {
        private readonly IChemicalMapper _chemicalMapper;

        private readonly ICropVarietyMapper _cropVarietyMapper;

        private readonly IFertilizerMapper _fertilizerMapper;

        /// <summary>
        /// Builds default chemical, crop variety and fertilizer mappers; the other constructor
        /// accepts substitutes.
        /// </summary>
        public ProductsMapper() : this(
            new ChemicalMapper(),
            new CropVarietyMapper(),
            new FertilizerMapper())
        {
        }

        public ProductsMapper(IChemicalMapper chemicalMapper, ICropVarietyMapper cropVarietyMapper, IFertilizerMapper fertilizerMapper)
        {
            _chemicalMapper = chemicalMapper;
            _cropVarietyMapper = cropVarietyMapper;
            _fertilizerMapper = fertilizerMapper;
        }

        public RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.SetupModel.Products Map(
            RallaRia.CommonDataFramework.ObjectModel.Setup.Products products,
            ISetupModel gen4SetupModel)
        {
            // A null input gives null rather than an empty container.
            if (products == null)
            {
                return null;
            }

            // The chemical mapper receives the whole Products object, while the fertilizer and
            // crop variety mappers receive only their own lists.
            var plugin_result = new RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.SetupModel.Products
                                  {
                                      Chemical = _chemicalMapper.Map(products, gen4SetupModel),
                                      Fertilizer = _fertilizerMapper.Map(products.Fertilizers, gen4SetupModel),
                                      CropVariety = _cropVarietyMapper.Map(products.CropVarieties, gen4SetupModel),
                                  };

            return plugin_result;
        }
    }
}
