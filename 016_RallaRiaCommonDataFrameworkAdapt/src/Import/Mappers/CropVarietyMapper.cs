/*
 * Converts ADAPT seed products into crop varieties. The list overload filters the products, then
 * hands each survivor to the single-product overload. That overload copies names and ids, resolves
 * the brand and crop by id in the catalog and passes them to the injected brand mapper and crop
 * converter. It also sends product components to the product detail mapper.
 */
namespace RallaRia.CommonDataFramework.AdaptMapper.Import.Mappers
{
    using System.Collections.Generic;
    using System.Linq;
    using AgGateway.ADAPT.ApplicationDataModel.ADM;
    using AgGateway.ADAPT.ApplicationDataModel.Common;
    using AgGateway.ADAPT.ApplicationDataModel.Products;
    using Converters;
    using Extensions;
    using ObjectModel.Setup;
    using Crop = RallaRia.CommonDataFramework.ObjectModel.Setup.Crop;
    using Product = AgGateway.ADAPT.ApplicationDataModel.Products.Product;

    public class CropVarietyMapper : ICropVarietyMapper
    {
        private readonly IBrandMapper _brandMapper;
        private readonly IOutOfBoxDataConverter _outOfBoxDataConverter;
        private readonly IProductDetailMapper _productDetailMapper;

        public CropVarietyMapper()
            : this(new BrandMapper(), new OutOfBoxDataConverter(), new ProductDetailMapper())
        {

        }

        public CropVarietyMapper(
            IBrandMapper brandMapper,
            IOutOfBoxDataConverter outOfBoxDataConverter,
            IProductDetailMapper productDetailMapper)
        {
            _brandMapper = brandMapper;
            _outOfBoxDataConverter = outOfBoxDataConverter;
            _productDetailMapper = productDetailMapper;
        }

        public List<CropVariety> Map(
            Catalog catalog,
            List<Product> products,
            Context context)
        {
            // A null product list yields null, not an empty list.
            if (products == null)
            {
                return null;
            }
            
            // Only CropVarietyProduct instances without an EmptyCropVarietyProduct context item
            // pass, so the matching check in the single-product overload never yields null on this
            // path.
            var filteredProducts = products.Where(x => x is CropVarietyProduct && !x.ContextItems.Any(y => y.Code == "EmptyCropVarietyProduct"));
            if (context == Context.Setup)
            {
                // In Setup context a product stays if it has no IsSetupOrDoc item, or if one such
                // item's value is the text of Context.Setup; a product whose IsSetupOrDoc items
                // all hold other values is dropped.
                filteredProducts = filteredProducts.Where(x => x.ContextItems.Any(y => y.Code == ContextItemCodes.IsSetupOrDoc) == false
                                                    || x.ContextItems.Any(ci => ci.Code == ContextItemCodes.IsSetupOrDoc && ci.Value == Context.Setup.ToString()));
            }

            var list = filteredProducts.Select(x => Map(catalog, x));
            return list.ToList();
        }

        public CropVariety Map(Catalog catalog, Product product)
        {
            if (product == null ||
                !(product is CropVarietyProduct) ||
                product.ContextItems.Any(y => y.Code == "EmptyCropVarietyProduct"))
            {
                return null;
            }

            var cropVarietySeed = (CropVarietyProduct)product;
            var cropVariety = new CropVariety();
            cropVariety.Id = product.Id.FindRallaRiaId();
            cropVariety.Brand = this.FindAndMapBrand(catalog, product.BrandId);
            cropVariety.Crop = this.FindAndMapCrop(catalog, cropVarietySeed.CropId);
            cropVariety.Name = product.Description;
            cropVariety.ReferenceId = product.ManufacturerId;
            // ReferenceIdSpecified and IsGMOSpecified are set true for every mapped product,
            // whatever the source values are.
            cropVariety.ReferenceIdSpecified = true;
            cropVariety.ProductDetails = _productDetailMapper.Map(product.ProductComponents, catalog);
            cropVariety.IsGMO = cropVarietySeed.GeneticallyEnhanced;
            cropVariety.IsGMOSpecified = true;

            return cropVariety;
        }

        private Brand FindAndMapBrand(Catalog catalog, int? brandId)
        {
            if (catalog.Brands == null)
            {
                return null;
            }

            // A null brandId becomes 0 through GetValueOrDefault and so matches a brand whose
            // ReferenceId is 0. SingleOrDefault throws on several matches and gives null on none,
            // and that null still reaches the brand mapper.
            var agGatewayBrand = catalog.Brands.SingleOrDefault(x => x.Id.ReferenceId == brandId.GetValueOrDefault());
            return _brandMapper.Map(agGatewayBrand);
        }

        private Crop FindAndMapCrop(Catalog catalog, int cropId)
        {
            if (catalog.Crops == null)
            {
                return null;
            }

            // As with brands, duplicate ReferenceIds throw and no match passes null to
            // ConvertCrop.
            var agGatewayCrop = catalog.Crops.SingleOrDefault(x => x.Id.ReferenceId == cropId);
            return _outOfBoxDataConverter.ConvertCrop(agGatewayCrop);
        }
    }
}
