/*
 * Maps ADAPT crop nutrition products to setup Fertilizer objects. The list overload keeps only
 * CropNutritionProduct items, applies the same setup/document context filter as the other setup
 * mappers, and maps each remaining item with the single-product overload. That overload fills
 * name, id, brand, EPA registration number, fertilizer type, form and components through injected
 * mappers and a converter, while private helpers resolve the brand from the catalog and read the
 * registration number.
 */
using System.Collections.Generic;
using System.Linq;
using AgGateway.ADAPT.ApplicationDataModel.ADM;
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using AdaptProduct = AgGateway.ADAPT.ApplicationDataModel.Products;
using AdaptLogistics = AgGateway.ADAPT.ApplicationDataModel.Logistics;
using ContextItem = AgGateway.ADAPT.ApplicationDataModel.Common.ContextItem;
using AgGateway.ADAPT.ApplicationDataModel.Common;
using RallaRia.CommonDataFramework.AdaptMapper.Extensions;
using RallaRia.CommonDataFramework.AdaptMapper.Import.Converters;

namespace RallaRia.CommonDataFramework.AdaptMapper.Import.Mappers
{
    public class FertilizerMapper : IFertilizerMapper
    {
        private readonly IBrandMapper _brandMapper;
        private readonly IMaterialClassificationMapper _materialClassificationMapper;
        private readonly IProductDetailMapper _productDetailMapper;
        private readonly IOutOfBoxDataConverter _outOfBoxDataConverter;

        /// <summary>
        /// The parameterless constructor wires the default mappers and the default out-of-box data
        /// converter.
        /// </summary>
        public FertilizerMapper()
            : this(new BrandMapper(), new MaterialClassificationMapper(), new ProductDetailMapper(), new OutOfBoxDataConverter())
        {
        }

        public FertilizerMapper(IBrandMapper brandMapper, IMaterialClassificationMapper materialClassificationMapper, IProductDetailMapper productDetailMapper, IOutOfBoxDataConverter outOfBoxDataConverter)
        {
            _brandMapper = brandMapper;
            _materialClassificationMapper = materialClassificationMapper;
            _productDetailMapper = productDetailMapper;
            _outOfBoxDataConverter = outOfBoxDataConverter;
        }

        public List<Fertilizer> Map(Catalog catalog, List<AdaptProduct.Product> products, Context isSetupOrDoc)
        {
            if (products == null)
            {
                return null;
            }

            // The query is deferred; the type test and the optional context filter run only when
            // ToList enumerates it at the end.
            var cropNutritionProducts = products.Where(x => x is AdaptProduct.CropNutritionProduct);

            if (isSetupOrDoc == Context.Setup)
            {
                cropNutritionProducts = cropNutritionProducts.Where(x => !x.ContextItems.Any(y => y.Code == ContextItemCodes.IsSetupOrDoc) ||
                                                x.ContextItems.Any(ci => ci.Code == ContextItemCodes.IsSetupOrDoc && ci.Value == Context.Setup.ToString()));
            }

            // Every item reaching Map here is a CropNutritionProduct, so the cast in Map succeeds
            // and the type check never puts a null into the result.
            return cropNutritionProducts.Where(x => x is AdaptProduct.CropNutritionProduct)
                                            .Select(x => Map(catalog, x))
                                            .ToList();
        }

        /// <summary>
        /// isCarrier is used only by ConvertProductType; any product that is not a
        /// CropNutritionProduct maps to null.
        /// </summary>
        public Fertilizer Map(Catalog catalog, AgGateway.ADAPT.ApplicationDataModel.Products.Product product, bool isCarrier = false)
        {
            var cropNutritionProduct = product as AdaptProduct.CropNutritionProduct;

            if (cropNutritionProduct == null)
            {
                return null;
            }

            var fertilizer = new Fertilizer();
            fertilizer.Id = product.Id.FindRallaRiaId();
            fertilizer.Brand = FindAndMapBrand(catalog, product.BrandId);
            fertilizer.EpaRegistrationNumber = GetEpaRegistrationNumber(product.ContextItems);
            fertilizer.FertilizerType = this._outOfBoxDataConverter.ConvertProductType(cropNutritionProduct, isCarrier);
            fertilizer.MaterialClassification = _materialClassificationMapper.Map(product.Form);
            fertilizer.MaterialClassificationSpecified = true;
            fertilizer.Name = product.Description;
            fertilizer.ProductDetails = _productDetailMapper.Map(cropNutritionProduct.ProductComponents, catalog);
            fertilizer.ReferenceId = cropNutritionProduct.ManufacturerId;
            fertilizer.ReferenceIdSpecified = true;

            return fertilizer;
        }

        /// <summary>
        /// Returns the value of the first EPARegistrationNumber context item, or null when the list
        /// is null or has no such item; unlike the EPA product mapper, duplicates do not throw.
        /// </summary>
        private string GetEpaRegistrationNumber(List<ContextItem> contextItems)
        {
            return contextItems?.FirstOrDefault(x => x.Code == "EPARegistrationNumber") != null && contextItems.FirstOrDefault(x => x.Code == "EPARegistrationNumber") != null ?
                       contextItems.FirstOrDefault(x => x.Code == "EPARegistrationNumber")?.Value : null;
        }

        /// <summary>
        /// A null Brands list returns null without calling the brand mapper; a null brandId becomes
        /// 0, so it matches a catalog brand whose reference id is 0, and when nothing matches the
        /// mapper receives null.
        /// </summary>
        private Brand FindAndMapBrand(Catalog catalog, int? brandId)
        {
            if (catalog.Brands == null)
            {
                return null;
            }

            var brand = catalog.Brands?.SingleOrDefault(x => x.Id.ReferenceId == brandId.GetValueOrDefault());
            return _brandMapper.Map(brand);
        }
    }
}
