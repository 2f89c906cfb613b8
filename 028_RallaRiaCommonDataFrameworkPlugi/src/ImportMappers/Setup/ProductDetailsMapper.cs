/*
 * Maps source product details into object-model ProductDetails entries, but only when the license
 * manager reports the rate product details feature as supported. Each detail is looked up in the
 * setup model by ID and reused if found. Otherwise its value is converted to the setup model's
 * unit system, its type is translated through ProductDetailTypeConverter, and the new entry is
 * appended to the setup model's ProductDetails list.
 */
using System.Collections.Generic;
using System.Linq;
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using RallaRia.CommonDataFramework.ObjectModel.Licensing;
using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Enums;
using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Setup;
using RallaRia.CommonDataFramework.Plugins.RCDMapper.Converters;
using RallaRia.Representation.RepresentationSystem;

namespace RallaRia.CommonDataFramework.Plugins.RCDMapper.ImportMappers.Setup
{
    public class ProductDetailsMapper : IProductDetailsMapper
    {
        private readonly LicenseManager _licenseManager;
        private readonly EntityMapper _entityMapper;

        public ProductDetailsMapper()
        {
            // This uses the shared LicenseManager instance, so the feature check reflects whatever
            // licensing state that instance holds at call time.
            _licenseManager = LicenseManager.Instance;
            _entityMapper = new EntityMapper();
        }

        public List<ProductDetails> Map(IList<IProductDetail> productDetails, ISetupModel setupModel)
        {
            // The license check runs before any look at the input, so an unsupported feature
            // yields null even for a non-empty list.
            if (!_licenseManager.IsFeatureSupported(LicenseFeature.RateProductDetails))
            {
                return null;
            }

            // A null list yields null, and a null element yields a null entry.
            return productDetails?.Select(x => Map(x, setupModel)).ToList();
        }

        private ProductDetails Map(IProductDetail eicProductDetail, ISetupModel setupModel)
        {
            if (eicProductDetail == null)
            {
                return null;
            }

            // Reusing a found entry keeps repeated IDs from adding duplicates to the setup model.
            return setupModel.FindProductDetails(eicProductDetail.ID) ??
                   CreateAndAddProductDetails(eicProductDetail, setupModel);
        }

        private ProductDetails CreateAndAddProductDetails(IProductDetail productDetail, ISetupModel setupModel)
        {
            ProductDetails pd = CreateProductDetails(productDetail, setupModel);

            // The list is created lazily so that the first detail can be added to a setup model
            // that has none yet.
            if (setupModel.ProductDetails == null)
            {
                setupModel.ProductDetails = new List<ProductDetails>();
            }

            setupModel.ProductDetails.Add(pd);
            return pd;
        }

        private ProductDetails CreateProductDetails(IProductDetail eicProductDetail, ISetupModel setupModel)
        {
            var productDetails = _entityMapper.Map<ProductDetails>(eicProductDetail);
            productDetails.Value = NumberConverter.Convert(eicProductDetail.VariableValue,
                setupModel.UnitOfMeasureSystem);
            productDetails.Type = GetProductDetailType(eicProductDetail.Type);

            return productDetails;
        }

        private static DefinedTypeValue GetProductDetailType(ProductDetailType type)
        {
            return ProductDetailTypeConverter.Convert(type);
        }
    }
}
