/*
 * Turns setup fertilizer records into ADAPT CropNutritionProduct entries kept in a Catalog that is
 * shared across calls. The list Map sends each fertilizer through the single Map. The single Map
 * first returns any catalog product whose RallaRia id equals the fertilizer id, and otherwise
 * builds a new product. Brand, form and components come from the injected mappers, and the brand
 * and components mappers also receive the catalog. The new product is tagged with its RallaRia id
 * and added to the catalog, so mapping the same fertilizer twice against one catalog yields one
 * product.
 */
using AgGateway.ADAPT.ApplicationDataModel.ADM;
using AgGateway.ADAPT.ApplicationDataModel.Common;
using AgGateway.ADAPT.ApplicationDataModel.Logistics;
using AgGateway.ADAPT.ApplicationDataModel.Products;
using RallaRia.CommonDataFramework.AdaptMapper.Extensions;
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using System;
using System.Collections.Generic;
using System.Linq;
using Product = AgGateway.ADAPT.ApplicationDataModel.Products.Product;

namespace RallaRia.CommonDataFramework.AdaptMapper.Export.Mappers
{
    /// <summary>
    /// Maps a fertilizer setup record to an ADAPT CropNutritionProduct, reusing any catalog product
    /// already carrying the same RallaRia id so each fertilizer appears once.
    /// </summary>
    public class CropNutritionProductMapper : ICropNutritionProductMapper
    {
        private readonly IUniqueIdMapper _uniqueIdMapper;
        private readonly IBrandMapper _brandMapper;
        private readonly IMaterialClassificationMapper _materialClassificationMapper;
        private readonly IProductComponentsMapper _productComponentsMapper;
        /// <summary>
        /// Type name compared with ordinal, case-sensitive equality both for IsManure and for
        /// CategoryEnum.Manure, so a type named "manure" sets neither.
        /// </summary>
        private const string ManureName = "Manure";

        /// <summary>
        /// Builds the default implementation of each collaborator; the second constructor takes
        /// them from the caller instead.
        /// </summary>
        public CropNutritionProductMapper()
            : this(new UniqueIdMapper(), new BrandMapper(), new MaterialClassificationMapper(), new ProductComponentsMapper())
        { }

        public CropNutritionProductMapper(
            IUniqueIdMapper uniqueIdMapper,
            IBrandMapper brandMapper,
            IMaterialClassificationMapper materialClassificationMapper,
            IProductComponentsMapper productComponentsMapper)
        {
            _uniqueIdMapper = uniqueIdMapper;
            _brandMapper = brandMapper;
            _materialClassificationMapper = materialClassificationMapper;
            _productComponentsMapper = productComponentsMapper;
        }

        public List<CropNutritionProduct> Map(Catalog catalog, List<Fertilizer> fertilizers, Context isSetupOrDoc)
        {
            // A null list gives an empty list, not null; otherwise the result has one entry per
            // input in the same order, with null for each null fertilizer.
            return fertilizers != null
                 ? fertilizers.Select(x => Map(catalog, x, isSetupOrDoc)).ToList()
                 : new List<CropNutritionProduct>();
        }

        public CropNutritionProduct Map(Catalog catalog, Fertilizer fertilizer, Context isSetupOrDoc)
        {
            if (fertilizer == null)
            {
                return null;
            }

            // Lookup by RallaRia id must run before building, or a repeated fertilizer would add a
            // second product to the catalog.
            var product = catalog.FindBy<Product>(products => products.FirstOrDefault(p => p.Id.FindRallaRiaId() == fertilizer.Id));

            if (product != null)
            {
                // If the match is some other Product type, the as-cast yields null, so null is
                // returned and no new product is built.
                return product as CropNutritionProduct;
            }

            // Worked case: type name "Manure", a null ReferenceId and no ProductDetails give
            // IsManure true, Category Manure and ManufacturerId 0, and ProductComponents stays
            // null without a call to the components mapper.
            var adaptFertilizer = new CropNutritionProduct
            {
                BrandId = FindAndMapBrand(fertilizer.Brand, catalog),
                Description = fertilizer.Name,
                Form = _materialClassificationMapper.Map(fertilizer.MaterialClassification),
                IsManure = fertilizer.FertilizerType != null && fertilizer.FertilizerType.Name == ManureName,
                ProductComponents = fertilizer.ProductDetails != null ? _productComponentsMapper.Map(catalog, fertilizer.ProductDetails) : null,
                ManufacturerId = fertilizer.ReferenceId.GetValueOrDefault(),
                ProductType = ProductTypeEnum.Fertilizer,
                Status = fertilizer.Active ? ProductStatusEnum.Active : ProductStatusEnum.Inactive,
                Category = GetCategory(fertilizer.FertilizerType),
                ContextItems = new List<ContextItem>
                {
                    new ContextItem
                    {
                        // Stores the string form of isSetupOrDoc; the EPA item after it is added
                        // for every new product, even when EpaRegistrationNumber is null.
                        Code = ContextItemCodes.IsSetupOrDoc,
                        Value = isSetupOrDoc.ToString()
                    },
                    GetEpaRegistrationNumberContextItem(fertilizer)
                }
            };

            // The unique id is added after construction so later lookups by RallaRia id find this
            // product.
            adaptFertilizer.Id.UniqueIds.Add(_uniqueIdMapper.Map<Guid>(fertilizer.Id));

            catalog.AddToCollection<Product>(adaptFertilizer);

            return adaptFertilizer;
        }

        /// <summary>
        /// Asks the brand mapper, which receives the catalog, for the ADAPT brand and returns its
        /// ReferenceId; when no brand comes back the fertilizer gets BrandId 0.
        /// </summary>
        private int FindAndMapBrand(ObjectModel.Setup.Brand cdfBrand, Catalog catalog)
        {
            var brand = _brandMapper.Map(cdfBrand, catalog);

            if (brand == null)
            {
                return 0;
            }

            return brand.Id.ReferenceId;
        }

        /// <summary>
        /// Maps the type name: a null type or null name gives Other, "Manure" gives Manure,
        /// "Fertilizer" gives Nitrogen, and any other name, such as "Lime", gives Other.
        /// </summary>
        private CategoryEnum GetCategory(ProductType fertilizerType)
        {
            if (fertilizerType == null || fertilizerType.Name == null)
            {
                return CategoryEnum.Other;
            }
            if (fertilizerType.Name == ManureName)
            {
                return CategoryEnum.Manure;
            }
            if (fertilizerType.Name == "Fertilizer")
            {
                return CategoryEnum.Nitrogen;
            }

            return CategoryEnum.Other;
        }

        /// <summary>
        /// The code is a fixed literal and the value is taken from the fertilizer as it is, with no
        /// check on it.
        /// </summary>
        private static ContextItem GetEpaRegistrationNumberContextItem(Fertilizer fertilizer)
        {
            return new ContextItem
            {
                Code = "EPARegistrationNumber",
                Value = fertilizer.EpaRegistrationNumber
            };
        }

    }
}
