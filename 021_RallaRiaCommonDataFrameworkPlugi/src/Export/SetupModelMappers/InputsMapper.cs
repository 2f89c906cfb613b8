/*
 * Builds card-model Inputs from setup-model Products. The same products and card-model setup model
 * go to both a products mapper and a product-mix mapper, and each mapper fills one property of the
 * result.
 */
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.SetupModel;
using Products = RallaRia.CommonDataFramework.ObjectModel.Setup.Products;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.Export.SetupModelMappers
{
    public class InputsMapper : IInputsMapper
    {
        private readonly IProductsMapper _productsMapper;
        private readonly IProductMixMapper _productMixMapper;

        /// <summary>
        /// Falls back to the concrete products and product-mix mappers when none are injected.
        /// </summary>
        public InputsMapper() : this(new ProductsMapper(), new ProductMixMapper()) { }

        public InputsMapper(IProductsMapper productsMapper, IProductMixMapper productMixMapper)
        {
            _productsMapper = productsMapper;
            _productMixMapper = productMixMapper;
        }

        public Inputs Map(Products products, CardModel.SetupModel.ISetupModel gen4SetupModel)
        {
            // Null products give null Inputs, and neither sub-mapper runs.
            if (products == null)
            {
                return null;
            }
            return new Inputs()
            {
                Products = _productsMapper.Map(products, gen4SetupModel),
                ProductMix = _productMixMapper.Map(products, gen4SetupModel)
            };
        }
    }
}
