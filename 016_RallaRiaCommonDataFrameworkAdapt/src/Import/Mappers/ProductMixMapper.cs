/*
 * Turns ADAPT mix products from a catalog into ProductMix setup objects. The list overload keeps
 * only MixProduct instances, and in Setup context it also filters them by their context items;
 * each product left goes through the single-product overload. That overload splits the product's
 * components into one carrier and the other ingredients, maps both through the component mapper,
 * and fills in lock state, material classification, name and total rate. Products that aren't
 * mixes are skipped in the list overload and return null from the single overload.
 */
using System.Collections.Generic;
using System.Linq;
using AgGateway.ADAPT.ApplicationDataModel.ADM;
using AgGateway.ADAPT.ApplicationDataModel.Common;
using AgGateway.ADAPT.ApplicationDataModel.Products;
using RallaRia.CommonDataFramework.AdaptMapper.Extensions;
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using Product = AgGateway.ADAPT.ApplicationDataModel.Products.Product;

namespace RallaRia.CommonDataFramework.AdaptMapper.Import.Mappers
{
    public class ProductMixMapper : IProductMixMapper
    {
        private readonly IMaterialClassificationMapper _materialClassificationMapper;
        private readonly IProductMixComponentMapper _productMixComponentMapper;
        private readonly IVariableNumberMapper _variableNumberMapper;

        public ProductMixMapper() :
            this(new MaterialClassificationMapper(),
                 new ProductMixComponentMapper(),
                 new VariableNumberMapper())
        {
        }

        public ProductMixMapper(IMaterialClassificationMapper materialClassificationMapper,
            IProductMixComponentMapper productMixComponentMapper, IVariableNumberMapper variableNumberMapper)
        {
            _materialClassificationMapper = materialClassificationMapper;
            _productMixComponentMapper = productMixComponentMapper;
            _variableNumberMapper = variableNumberMapper;
        }

        public List<ProductMix> Map(Catalog catalog, List<Product> mixProducts, Context isSetupOrDoc)
        {
            if (mixProducts == null)
            {
                return null;
            }
            
            IEnumerable<Product> products = mixProducts.Where(x => x is MixProduct);
            // Only the Setup context filters here; for any other context value every mix product
            // passes through.
            if (isSetupOrDoc == Context.Setup)
            {
                // A product with no IsSetupOrDoc item is kept. A product whose item value equals
                // the text of Context.Setup is kept. A product whose only such items hold any
                // other value is dropped.
                products = products.Where(x => x.ContextItems.Any(y => y.Code == ContextItemCodes.IsSetupOrDoc) == false || 
                                              x.ContextItems.Any(ci => ci.Code == ContextItemCodes.IsSetupOrDoc && ci.Value == Context.Setup.ToString()));
            }

            return products.Where(x => x is MixProduct)
                             .Select(x => Map(catalog, x)).ToList();
        }

        public ProductMix Map(Catalog catalog, Product product)
        {
            if (!(product is MixProduct))
            {
                return null;
            }

            MixProduct typedProduct = (MixProduct)product;
            var components = new List<ProductComponent>();
            // Without components the mix gets an empty ingredient list rather than null.
            if (product.ProductComponents != null)
            {
                // The carrier is left out here because GetCarrier maps it separately into its own
                // property.
                components = product.ProductComponents.Where(x => x.IsCarrier == false).ToList();
            }

            // IsLocked is the inverse of IsTemporary, so a temporary mix is imported unlocked.
            // Both Specified flags are set to true whatever the value.
            var productMix = new ProductMix
            {
                Id = product.Id.FindRallaRiaId(),
                Carrier = GetCarrier(catalog, product.ProductComponents),
                Components = _productMixComponentMapper.Map(catalog, components),
                IsLocked = !typedProduct.IsTemporary,
                IsLockedSpecified = true,
                MaterialClassification = _materialClassificationMapper.Map(product.Form),
                MaterialClassificationSpecified = true,
                Name = product.Description,
                SolutionRate = _variableNumberMapper.Map(typedProduct.TotalQuantity),
            };
            return productMix;
        }

        private ProductMixComponent GetCarrier(Catalog catalog, List<ProductComponent> components)
        {
            // Null or empty input gives no carrier.
            if (components == null || !components.Any())
            {
                return null;
            }
            // SingleOrDefault returns null when no component is flagged as a carrier, and the
            // component mapper then returns null. It throws if more than one component is flagged.
            ProductComponent carrier = components.SingleOrDefault(x => x.IsCarrier);
            return _productMixComponentMapper.Map(catalog, carrier, true);
        }
    }
}
