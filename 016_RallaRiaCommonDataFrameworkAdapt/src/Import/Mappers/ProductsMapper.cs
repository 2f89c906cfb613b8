/*
 * Builds the Products container by offering catalog products to the chemical, fertilizer, crop
 * variety and mix mappers. One overload maps the whole catalog in Setup context. One maps a single
 * product, and one maps any sequence of products. In the single and sequence overloads, every
 * product is offered to all four mappers, and each non-null result is added to that mapper's list.
 * A product accepted by more than one mapper therefore appears in more than one list. MapSingle
 * reuses the single-product overload and then selects one entity from the result.
 */
using System.Collections.Generic;
using AgGateway.ADAPT.ApplicationDataModel.ADM;
using AgGateway.ADAPT.ApplicationDataModel.Products;
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using Product = AgGateway.ADAPT.ApplicationDataModel.Products.Product;

namespace RallaRia.CommonDataFramework.AdaptMapper.Import.Mappers
{
    public class ProductsMapper : IProductsMapper
    {
        private readonly IChemicalMapper _chemicalMapper;
        private readonly IFertilizerMapper _fertilizerMapper;
        private readonly ICropVarietyMapper _cropVarietyMapper;
        private readonly IProductMixMapper _productMixMapper;

        public ProductsMapper() :
            this(new ChemicalMapper(),
                 new FertilizerMapper(),
                 new CropVarietyMapper(),
                 new ProductMixMapper())
        {
        }

        public ProductsMapper(IChemicalMapper chemicalMapper, IFertilizerMapper fertilizerMapper,
            ICropVarietyMapper cropVarietyMapper, IProductMixMapper productMixMapper)
        {
            _chemicalMapper = chemicalMapper;
            _fertilizerMapper = fertilizerMapper;
            _cropVarietyMapper = cropVarietyMapper;
            _productMixMapper = productMixMapper;
        }

        /// <summary>
        /// Each list comes directly from its mapper. ProductMixes, for example, is null when
        /// catalog.Products is null, because ProductMixMapper returns null for a null list.
        /// </summary>
        public Products Map(Catalog catalog)
        {
            var products = new Products
            {
                Chemicals = _chemicalMapper.Map(catalog, catalog.Products, Context.Setup),
                CropVarieties = _cropVarietyMapper.Map(catalog, catalog.Products, Context.Setup),
                Fertilizers = _fertilizerMapper.Map(catalog, catalog.Products, Context.Setup),
                ProductMixes = _productMixMapper.Map(catalog, catalog.Products, Context.Setup),
            };
            return products;
        }

        /// <summary>
        /// The lists start out empty rather than null, so callers get empty collections when no
        /// mapper accepts the product.
        /// </summary>
        public Products Map(Catalog catalog, Product product)
        {
            var products = new Products
            {
                Chemicals = new List<Chemical>(),
                Fertilizers = new List<Fertilizer>(),
                CropVarieties = new List<CropVariety>(),
                ProductMixes = new List<ProductMix>()
            };
            // isCarrier is false because a standalone product is not being mapped as a mix
            // carrier.
            var chemical = _chemicalMapper.Map(catalog, product, false);
            if (chemical != null)
            {
                products.Chemicals.Add(chemical);
            }
            var fertilizer = _fertilizerMapper.Map(catalog, product, false);
            if (fertilizer != null)
            {
                products.Fertilizers.Add(fertilizer);
            }
            var crop = _cropVarietyMapper.Map(catalog, product);
            if (crop != null)
            {
                products.CropVarieties.Add(crop);
            }
            // ProductMixMapper returns null for anything that is not a MixProduct, so only mixes
            // land in ProductMixes.
            var productMix = _productMixMapper.Map(catalog, product);
            if (productMix != null)
            {
                products.ProductMixes.Add(productMix);
            }
            return products;
        }

        /// <summary>
        /// Maps the product with the single-product overload, then passes its Description to
        /// FindProduct on the result to pick one entity.
        /// </summary>
        public UniqueEntity MapSingle(Catalog catalog, Product product)
        {
            var products = Map(catalog, product);
            return products.FindProduct(product.Description);
        }

        /// <summary>
        /// A null relatedProducts throws NullReferenceException at the foreach. An empty sequence
        /// returns four empty lists.
        /// </summary>
        public Products Map(Catalog catalog, IEnumerable<Product> relatedProducts)
        {
            var products = new Products
            {
                Chemicals = new List<Chemical>(),
                Fertilizers = new List<Fertilizer>(),
                CropVarieties = new List<CropVariety>(),
                ProductMixes = new List<ProductMix>()
            };
            // The loop body matches the single-product overload, with results accumulating across
            // all products.
            foreach (var product in relatedProducts)
            {
                var chemical = _chemicalMapper.Map(catalog, product, false);
                if (chemical != null)
                {
                    products.Chemicals.Add(chemical);
                }
                var fertilizer = _fertilizerMapper.Map(catalog, product, false);
                if (fertilizer != null)
                {
                    products.Fertilizers.Add(fertilizer);
                }
                var crop = _cropVarietyMapper.Map(catalog, product);
                if (crop != null)
                {
                    products.CropVarieties.Add(crop);
                }
                var productMix = _productMixMapper.Map(catalog, product);
                if (productMix != null)
                {
                    products.ProductMixes.Add(productMix);
                }
            }
            return products;
        }
    }
}
