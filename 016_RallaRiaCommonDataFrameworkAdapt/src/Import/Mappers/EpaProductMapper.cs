/*
 * Builds an EpaProduct setup object from an ADAPT product, resolving its brand through the catalog
 * and delegating brand, form and component conversion to three injected mappers. Map reads the
 * product's fields, its EPA registration context item and the catalog's brands, and returns a new
 * object each call; no state is kept between calls.
 */
using System.Linq;
using AgGateway.ADAPT.ApplicationDataModel.ADM;
using RallaRia.CommonDataFramework.AdaptMapper.Extensions;
using RallaRia.CommonDataFramework.ObjectModel.Setup;

namespace RallaRia.CommonDataFramework.AdaptMapper.Import.Mappers
{
    public class EpaProductMapper : IEpaProductMapper
    {
        private readonly IBrandMapper _brandMapper;
        private readonly IMaterialClassificationMapper _materialClassificationMapper;
        private readonly IProductDetailMapper _productDetailMapper;

        /// <summary>
        /// Without arguments, the default brand, material classification and product detail mappers
        /// are created; the other constructor lets callers supply their own implementations.
        /// </summary>
        public EpaProductMapper()
            : this(new BrandMapper(), new MaterialClassificationMapper(), new ProductDetailMapper())
        {
        }

        public EpaProductMapper(IBrandMapper brandMapper, IMaterialClassificationMapper materialClassificationMapper, IProductDetailMapper productDetailMapper)
        {
            _brandMapper = brandMapper;
            _materialClassificationMapper = materialClassificationMapper;
            _productDetailMapper = productDetailMapper;
        }

        public EpaProduct Map(Catalog catalog, AgGateway.ADAPT.ApplicationDataModel.Products.Product adaptProduct)
        {
            if (adaptProduct == null)
            {
                return null;
            }

            // BrandId is compared directly, so a product without a brand id matches nothing and
            // the brand mapper receives null; two catalog brands with the same reference id make
            // SingleOrDefault throw.
            var brand = catalog.Brands.SingleOrDefault(x => x.Id.ReferenceId == adaptProduct.BrandId);
            // The registration number is read from the context item with code
            // "EPARegistrationNumber"; more than one such item throws.
            var epaRegistrationNumber = adaptProduct.ContextItems.SingleOrDefault(x => x.Code == "EPARegistrationNumber");

            return new EpaProduct
            {
                Id = adaptProduct.Id.FindRallaRiaId(),
                Brand = _brandMapper.Map(brand),
                Name = adaptProduct.Description,
                MaterialClassification = _materialClassificationMapper.Map(adaptProduct.Form),
                MaterialClassificationSpecified = true,
                EpaRegistrationNumber = epaRegistrationNumber?.Value,
                ProductDetails = _productDetailMapper.Map(adaptProduct.ProductComponents, catalog),
                ReferenceId = adaptProduct.ManufacturerId,
                ReferenceIdSpecified = true
            };
        }
    }
}
