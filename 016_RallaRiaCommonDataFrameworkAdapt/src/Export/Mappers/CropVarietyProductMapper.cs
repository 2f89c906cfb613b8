/*
 * Turns setup crop varieties into ADAPT CropVarietyProduct entries kept in a shared Catalog. The
 * single Map returns any catalog product carrying the variety's RallaRia id. Otherwise it builds a
 * seed product whose brand and crop ids come from the brand and crop mappers, attaches the
 * RallaRia id and adds it to the catalog. The list overload that also takes a crop covers a crop
 * with no varieties: it returns one placeholder product per crop id, marked by a fixed context
 * item and reused from the catalog when present. In every other case both list overloads send each
 * variety through the single Map.
 */
using AgGateway.ADAPT.ApplicationDataModel.ADM;
using AgGateway.ADAPT.ApplicationDataModel.Common;
using AgGateway.ADAPT.ApplicationDataModel.Logistics;
using AgGateway.ADAPT.ApplicationDataModel.Products;
using RallaRia.CommonDataFramework.AdaptMapper.Extensions;
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using System.Collections.Generic;
using System.Linq;
using Brand = RallaRia.CommonDataFramework.ObjectModel.Setup.Brand;
using Crop = RallaRia.CommonDataFramework.ObjectModel.Setup.Crop;
using Product = AgGateway.ADAPT.ApplicationDataModel.Products.Product;

namespace RallaRia.CommonDataFramework.AdaptMapper.Export.Mappers
{
    public class CropVarietyProductMapper : ICropVarietyProductMapper
    {
        private readonly IBrandMapper _brandMapper;
        private readonly ICropMapper _cropMapper;
        private readonly IProductComponentsMapper _productComponentsMapper;
        private readonly INumericRepresentationValueMapper _numericRepresentationValueMapper;
        private readonly IUniqueIdMapper _uniqueIdMapper;

        public CropVarietyProductMapper()
            : this(new UniqueIdMapper(), new BrandMapper(), new CropMapper(), new ProductComponentsMapper(), new NumericRepresentationValueMapper())
        { }

        public CropVarietyProductMapper(
            IUniqueIdMapper uniqueIdMapper,
            IBrandMapper brandMapper,
            ICropMapper cropMapper,
            IProductComponentsMapper productComponentsMapper,
            INumericRepresentationValueMapper numericRepresentationValueMapper)
        {
            _uniqueIdMapper = uniqueIdMapper;
            _brandMapper = brandMapper;
            _cropMapper = cropMapper;
            _productComponentsMapper = productComponentsMapper;
            _numericRepresentationValueMapper = numericRepresentationValueMapper;
        }

        public List<CropVarietyProduct> Map(Catalog catalog, List<CropVariety> cropVarieties, Context isSetupOrDoc)
        {
            // A null list gives an empty list here, whereas the overload that takes a crop returns
            // null for a null list when no crop is given.
            return cropVarieties == null
                 ? new List<CropVarietyProduct>()
                 : cropVarieties.Select(x => Map(catalog, x, isSetupOrDoc)).ToList();
        }

        public CropVarietyProduct Map(Catalog catalog, CropVariety cdfCropVariety, Context isSetupOrDoc)
        {
            if (cdfCropVariety == null)
            {
                return null;
            }

            // Existing products are matched by RallaRia id first, so a variety is added once per
            // catalog.
            var product = catalog.FindBy<Product>(products => products.FirstOrDefault(p => p.Id.FindRallaRiaId() == cdfCropVariety.Id));

            if (product != null)
            {
                // A match of another Product type yields null from the as-cast, and nothing is
                // added.
                return product as CropVarietyProduct;
            }

            // Category Seed, Form Particle and ProductType Seed are fixed; Density is null without
            // a crop and otherwise comes from the crop's Weight; a null IsGMO gives
            // GeneticallyEnhanced false; unlike the other product mappers, no EPA registration
            // item is added.
            var adaptCropVariety = new CropVarietyProduct
            {
                BrandId = FindAndMapBrand(catalog, cdfCropVariety.Brand).GetValueOrDefault(),
                CropId = FindAndMapCrop(catalog, cdfCropVariety.Crop, isSetupOrDoc),
                Category = CategoryEnum.Seed,
                Density = cdfCropVariety.Crop == null ? null : _numericRepresentationValueMapper.Map(cdfCropVariety.Crop.Weight),
                Description = cdfCropVariety.Name,
                Form = ProductFormEnum.Particle,
                GeneticallyEnhanced = cdfCropVariety.IsGMO.GetValueOrDefault(),
                ManufacturerId = cdfCropVariety.ReferenceId.GetValueOrDefault(),
                ProductComponents = _productComponentsMapper.Map(catalog, cdfCropVariety.ProductDetails),
                ProductType = ProductTypeEnum.Seed,
                Status = cdfCropVariety.Active ? ProductStatusEnum.Active : ProductStatusEnum.Inactive,
                ContextItems = new List<ContextItem>
                {
                    new ContextItem
                    {
                        // String form of isSetupOrDoc, the only context item on a mapped variety.
                        Code = ContextItemCodes.IsSetupOrDoc,
                        Value = isSetupOrDoc.ToString()
                    }
                }
            };

            adaptCropVariety.Id.UniqueIds.Add(_uniqueIdMapper.Map<System.Guid>(cdfCropVariety.Id));

            catalog.AddToCollection<Product>(adaptCropVariety);
            return adaptCropVariety;
        }

        /// <summary>
        /// Cases: no varieties (null or empty) with a crop gives a one-item list holding that
        /// crop's placeholder; when varieties are present, each is mapped and the crop is ignored;
        /// a null list with a null crop gives null; an empty list with a null crop gives an empty
        /// list.
        /// </summary>
        public List<CropVarietyProduct> Map(Catalog catalog, List<CropVariety> cropVarieties, Context isSetupOrDoc, Crop crop)
        {
            if ((cropVarieties == null || !cropVarieties.Any()) && crop != null)
            {
                // Example: if the crop mapper gives crop id 7, the search looks for a variety
                // product with CropId 7 that carries the marker, so a second call for the same
                // crop returns the placeholder the first call added.
                var mappedCropId = FindAndMapCrop(catalog, crop, isSetupOrDoc);
                // The && chain short-circuits, so the cast to CropVarietyProduct runs only for
                // products with non-null ContextItems and HasCropVariety true; the marker is
                // matched by its Code and Value strings, not by reference.
                var product = catalog.FindBy<Product>(products => products.FirstOrDefault(p =>
                    p.ContextItems != null &&
                    p.HasCropVariety &&
                    ((CropVarietyProduct)p).CropId == mappedCropId &&
                    p.ContextItems.Any(c =>
                        c.Code == _emptyProductContextItem.Code &&
                        c.Value == _emptyProductContextItem.Value)));

                if (product != null)
                {
                    return new List<CropVarietyProduct> { product as CropVarietyProduct };
                }

                // The placeholder carries only a crop id, ProductType Seed and the marker; it gets
                // no unique id, brand or description, so the marker search above is how it is
                // found again.
                var emptyProduct = new CropVarietyProduct
                {
                    CropId = FindAndMapCrop(catalog, crop, isSetupOrDoc),
                    ProductType = ProductTypeEnum.Seed,
                    ContextItems = new List<ContextItem>
                    {
                        _emptyProductContextItem
                    }
                };

                catalog.AddToCollection<Product>(emptyProduct);
                return new List<CropVarietyProduct> { emptyProduct };
            }

            return cropVarieties == null ? null : cropVarieties.Select(x => Map(catalog, x, isSetupOrDoc)).ToList();
        }

        /// <summary>
        /// Passes isSetupOrDoc through to the crop mapper and returns the crop's ReferenceId, or 0
        /// when the mapper returns nothing, so an unmapped crop gives CropId 0.
        /// </summary>
        private int FindAndMapCrop(Catalog catalog, Crop cdfCrop, Context isSetupOrDoc)
        {
            var crop = _cropMapper.Map(cdfCrop, catalog, isSetupOrDoc);

            if (crop == null)
            {
                return 0;
            }

            return crop.Id.ReferenceId;
        }

        /// <summary>
        /// Returns null when no brand is mapped; the caller turns that into BrandId 0.
        /// </summary>
        private int? FindAndMapBrand(Catalog catalog, Brand cdfBrand)
        {
            var brand = _brandMapper.Map(cdfBrand, catalog);

            if (brand != null)
            {
                return brand.Id.ReferenceId;
            }

            return null;
        }

        /// <summary>
        /// One static instance is shared by every placeholder from every mapper instance, so a
        /// change to its Code or Value would also change the marker on placeholders already in
        /// catalogs.
        /// </summary>
        private static readonly ContextItem _emptyProductContextItem = new ContextItem
        {
            Code = "EmptyCropVarietyProduct",
            Value = "EmptyCropVarietyProduct"
        };
    }
}
