/*
 * Maps a product mix component to an RCD carrier entry, swapping in a separate carrier product
 * when the source catalog says so. GetComponentId consults the given Products catalog; Map then
 * resolves that id against the setup and returns null when the component is null or the setup has
 * no such product.
 */
using System;
using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Setup;
using RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.Factories;
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using Products = RallaRia.CommonDataFramework.ObjectModel.Setup.Products;

namespace RallaRia.CommonDataFramework.Plugins.RCDMapper.ExportMappers.Setup
{
    public class ProductMixCarrierMapper : IProductMixCarrierMapper
    {
        private readonly IRcdModelFactory _factory;

        public ProductMixCarrierMapper(IRcdModelFactory factory)
        {
            _factory = factory;
        }

        public IProductMixCarrier Map(ProductMixComponent productMixComponent, Products products, ISetup setup)
        {
            if (productMixComponent == null)
            {
                return null;
            }

            var componentId = GetComponentId(productMixComponent, products);
            var product = setup.FindProduct(componentId);
            
            if(product == null)
            {
                return null;
            }

            return _factory.CreateProductMixCarrier(product, productMixComponent.SolutionRate);
        }

        private static Guid GetComponentId(ProductMixComponent productMixComponent, Products products)
        {
            // Substitution happens only when the catalog entry is an EpaProduct flagged as carrier
            // with a non-empty CarrierID, e.g. component product A whose EpaProduct has IsCarrier
            // true and a CarrierID is looked up by that parsed id instead of A; a non-GUID
            // CarrierID makes Guid.Parse throw.
            var epaProduct = products.FindProduct(productMixComponent.Product.Id) as EpaProduct;
            if (epaProduct == null || !IsCarrier(epaProduct))
            {
                return productMixComponent.Product.Id;
            }
            
            return Guid.Parse(epaProduct.CarrierID);
        }

        private static bool IsCarrier(EpaProduct cdfProduct)
        {
            // A null IsCarrier counts as false.
            return cdfProduct.IsCarrier.GetValueOrDefault() && !string.IsNullOrEmpty(cdfProduct.CarrierID);
        }
    }
}
