/*
 * Maps object-model product details into RCD product details held on the setup, reusing an
 * existing entry when one matches. Both Map overloads first require the Prescriptions license
 * feature from the LicenseManager singleton. The single-item Map then looks up a detail with the
 * same name, converted type and value through setup.FindProductDetail. Only when that lookup fails
 * is a new detail built by the factory and appended to setup.ProductDetails. Repeated mapping of
 * equal details therefore returns the shared instance instead of adding duplicates.
 */
namespace RallaRia.CommonDataFramework.Plugins.RCDMapper.ExportMappers.Setup
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using ObjectModel.Licensing;
    using RCD.Models.RCD.Setup;
    using RCD.ModelsImpl.Factories;
    using Converters;

    public class ProductDetailsMapper : IProductDetailsMapper
    {
        private readonly IRcdModelFactory _factory;
        private readonly LicenseManager _licenseManager;

        public ProductDetailsMapper(IRcdModelFactory factory)
        {
            _factory = factory;
            _licenseManager = LicenseManager.Instance;
        }
        
        public IList<IProductDetail> Map(IList<ObjectModel.Setup.ProductDetails> productDetails, ISetup setup)
        {
            // Null and empty inputs both return an empty list before the license check, so an
            // unlicensed caller with nothing to map does not throw.
            var detailsList = productDetails != null ? productDetails.ToList() : new List<ObjectModel.Setup.ProductDetails>();
            if (detailsList.Count == 0)
            {
                return new List<IProductDetail>();
            }

            if (!_licenseManager.IsFeatureSupported(LicenseFeature.Prescriptions))
            {
                throw new LicenseRequiredException(LicenseFeature.Prescriptions);
            }

            return detailsList.Select(x => Map(x, setup)).ToList();
        }

        public IProductDetail Map(ObjectModel.Setup.ProductDetails productDetails, ISetup setup)
        {
            if (productDetails == null)
            {
                return null;
            }

            if (!_licenseManager.IsFeatureSupported(LicenseFeature.Prescriptions))
            {
                throw new LicenseRequiredException(LicenseFeature.Prescriptions);
            }

            // Find-or-create: the created detail is added to the setup, so a later call with the
            // same name, type and value finds it instead of creating another.
            return FindProductDetail(productDetails, setup) ?? CreateAndAddProductDetail(productDetails, setup);
        }

        private IProductDetail FindProductDetail(ObjectModel.Setup.ProductDetails productDetails, ISetup setup)
        {
            var type = ProductDetailTypeConverter.Convert(productDetails.Type);
            var value = productDetails.Value;

            return setup.FindProductDetail(productDetails.Name, type, value);
        }

        private IProductDetail CreateAndAddProductDetail(ObjectModel.Setup.ProductDetails productDetails, ISetup setup)
        {
            // Lazily creates the setup's list so the new detail can be added to it.
            if (setup.ProductDetails == null)
            {
                setup.ProductDetails = new List<IProductDetail>();
            }

            var productDetail = CreateProductDetail(productDetails);
            setup.ProductDetails.Add(productDetail);
            return productDetail;
        }

        private IProductDetail CreateProductDetail(ObjectModel.Setup.ProductDetails productDetails)
        {
            var value = productDetails.Value;
            var type = ProductDetailTypeConverter.Convert(productDetails.Type);

            var result = _factory.CreateProductDetail(
                productDetails.Id,
                NameSanitizer.Clean(productDetails.Name),
                type,
                value);

            result.ID = productDetails.Id;
            // A null name is stored as "Default".
            result.Name = productDetails.Name ?? "Default";
            result.Active = productDetails.Active;
            // SourceNode must be a GUID string when present; Guid.Parse throws FormatException
            // otherwise, and a null SourceNode yields Guid.Empty.
            result.HostID = productDetails.SourceNode != null
                ? Guid.Parse(productDetails.SourceNode)
                : Guid.Empty;
            // A missing LastModified becomes the default value of its type.
            result.LastModified = productDetails.LastModified.GetValueOrDefault();
            return result;
        }
    }
}
