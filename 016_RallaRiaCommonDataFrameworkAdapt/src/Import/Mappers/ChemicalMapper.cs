/*
 * Converts ADAPT crop protection products into setup Chemical objects. The list Map narrows the
 * products by type and, in setup context, by their setup/doc context item. It then calls the
 * single-product Map for each survivor. That method fills the Chemical from the product and the
 * catalog through the four injected helpers (brand, material classification, product detail and
 * type converter).
 */
using System.Collections.Generic;
using System.Linq;
using AgGateway.ADAPT.ApplicationDataModel.ADM;
using AgGateway.ADAPT.ApplicationDataModel.Common;
using AgGateway.ADAPT.ApplicationDataModel.Logistics;
using AgGateway.ADAPT.ApplicationDataModel.Products;
using RallaRia.CommonDataFramework.AdaptMapper.Extensions;
using RallaRia.CommonDataFramework.AdaptMapper.Import.Converters;
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using RallaRia.CommonDataFramework.ObjectModel.Setup.Extensions;
using Brand = RallaRia.CommonDataFramework.ObjectModel.Setup.Brand;
using Product = AgGateway.ADAPT.ApplicationDataModel.Products.Product;

namespace RallaRia.CommonDataFramework.AdaptMapper.Import.Mappers
{
    public class ChemicalMapper : IChemicalMapper
    {
        /// <summary>
        /// Code of the context item whose Value is read as the EPA registration number.
        /// </summary>
        private const string ContextItemEpaId = "EPARegistrationNumber";

        private readonly IBrandMapper _brandMapper;
        private readonly IMaterialClassificationMapper _materialClassificationMapper;
        private readonly IProductDetailMapper _productDetailMapper;
        private readonly IOutOfBoxDataConverter _outOfBoxDataConverter;

        public ChemicalMapper()
            : this(new BrandMapper(), new MaterialClassificationMapper(), new ProductDetailMapper(), new OutOfBoxDataConverter())
        { }

        public ChemicalMapper(IBrandMapper brandMapper,
                              IMaterialClassificationMapper materialClassificationMapper,
                              IProductDetailMapper productDetailMapper, 
                              IOutOfBoxDataConverter outOfBoxDataConverter)
        {
            _brandMapper = brandMapper;
            _materialClassificationMapper = materialClassificationMapper;
            _productDetailMapper = productDetailMapper;
            _outOfBoxDataConverter = outOfBoxDataConverter;
        }

        public List<Chemical> Map(Catalog catalog, List<Product> products, Context isSetupOrDoc)
        {
            // A null list gives null rather than an empty list.
            if (products == null) { return null; }

            var chemicalProducts = products.Where(x => x is CropProtectionProduct);

            if (isSetupOrDoc == Context.Setup)
            {
                // In setup context a product is kept when it has no IsSetupOrDoc item, or when one
                // such item has the value Context.Setup.ToString(). A product tagged only with
                // another value is dropped. Each product's ContextItems must be non-null here
                // because Any is called on it. In other contexts no filter is applied.
                chemicalProducts = chemicalProducts.Where(x => !x.ContextItems.Any(y => y.Code == ContextItemCodes.IsSetupOrDoc) || 
                                                               x.ContextItems.Any(ci => ci.Code == ContextItemCodes.IsSetupOrDoc && ci.Value == Context.Setup.ToString()));
            }
           
            return chemicalProducts.Where(x => x is CropProtectionProduct).Select(x => Map(catalog, x)).ToList();
        }


        public Chemical Map(Catalog catalog, Product product, bool isCarrier = false)
        {
            // Null or non-CropProtection products give null. The cast below relies on products of
            // that type being CropProtectionProduct instances, otherwise it throws.
            if (product == null || product.ProductType != ProductTypeEnum.CropProtection) { return null; }

            var cropProtectionProduct = (CropProtectionProduct)product;

            // isCarrier only feeds the converted category; IsCarrier below is derived from that
            // category, not copied from the argument.
            var chemicalCategory = _outOfBoxDataConverter.ConvertProductType(product, isCarrier);
            
            var chemical = new Chemical
            {
                Id = product.Id.FindRallaRiaId(),
                Name = product.Description,
                Brand = FindAndMapBrand(catalog, product.BrandId),
                ChemicalType = chemicalCategory,
                MaterialClassification = _materialClassificationMapper.Map(product.Form),
                MaterialClassificationSpecified = true,
                EpaRegistrationNumber = GetEpaRegistrationNumber(cropProtectionProduct.ContextItems),
                ProductDetails = _productDetailMapper.Map(cropProtectionProduct.ProductComponents, catalog),
                ReferenceId = product.ManufacturerId,
                ReferenceIdSpecified = true,
                IsCarrier = chemicalCategory.IsCarrierType(),
                IsCarrierSpecified = true
            };
            return chemical;
        }

        private string GetEpaRegistrationNumber(List<ContextItem> contextItems)
        {
            // Null is returned when the list is null or no item has the EPA code; with several
            // matches the first one wins.
            if (contextItems?.FirstOrDefault(x => x.Code == ContextItemEpaId) == null)
            {
                return null;
            }

            return contextItems.FirstOrDefault(x => x.Code == ContextItemEpaId)?.Value;
        }

        private Brand FindAndMapBrand(Catalog catalog, int? brandId)
        {
            if (catalog.Brands == null) { return null; }

            // SingleOrDefault throws if two catalog brands share the reference id. A null brandId
            // matches nothing, so the brand mapper receives null.
            var brand = catalog.Brands.SingleOrDefault(b => b.Id.ReferenceId == brandId);

            return _brandMapper.Map(brand);
        }
    }
}
