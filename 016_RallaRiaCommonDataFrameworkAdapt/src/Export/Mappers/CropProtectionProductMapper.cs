/*
 * Turns setup chemical records into ADAPT CropProtectionProduct entries kept in a shared Catalog.
 * The list Map runs each chemical through the single Map. The single Map returns any catalog
 * product already carrying the chemical's RallaRia id, or else builds one: it takes brand, form
 * and components from the injected mappers, attaches the RallaRia id and adds the product to the
 * catalog. Category comes from an exact match on the chemical type name. Repeated chemicals mapped
 * against the same catalog therefore resolve to one product.
 */
using AgGateway.ADAPT.ApplicationDataModel.ADM;
using AgGateway.ADAPT.ApplicationDataModel.Logistics;
using AgGateway.ADAPT.ApplicationDataModel.Products;
using RallaRia.CommonDataFramework.AdaptMapper.Extensions;
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using System.Collections.Generic;
using System.Linq;
using Brand = RallaRia.CommonDataFramework.ObjectModel.Setup.Brand;
using Product = AgGateway.ADAPT.ApplicationDataModel.Products.Product;
using ContextItem = AgGateway.ADAPT.ApplicationDataModel.Common.ContextItem;

namespace RallaRia.CommonDataFramework.AdaptMapper.Export.Mappers
{
    /// <summary>
    /// Maps a chemical setup record to an ADAPT CropProtectionProduct, reusing any catalog product
    /// with the same RallaRia id.
    /// </summary>
    public class CropProtectionProductMapper : ICropProtectionProductMapper
    {
        private readonly IUniqueIdMapper _uniqueIdMapper;
        private readonly IBrandMapper _brandMapper;
        private readonly IMaterialClassificationMapper _materialClassificationMapper;
        private readonly IProductComponentsMapper _productComponentsMapper;

        /// <summary>
        /// Creates the default collaborators; the four-argument constructor takes them from the
        /// caller instead.
        /// </summary>
        public CropProtectionProductMapper()
            : this(new UniqueIdMapper(), new BrandMapper(), new MaterialClassificationMapper(), new ProductComponentsMapper())
        { }

        public CropProtectionProductMapper(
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

        public List<CropProtectionProduct> Map(Catalog catalog, List<Chemical> chemicals, Context isSetupOrDoc)
        {
            // A null list gives an empty list; each element, including null ones, maps to one
            // result entry in input order.
            return chemicals == null
                 ? new List<CropProtectionProduct>()
                 : chemicals.Select(x => Map(catalog, x, isSetupOrDoc)).ToList();
        }

        public CropProtectionProduct Map(Catalog catalog, Chemical chemical, Context isSetupOrDoc)
        {
            if (chemical == null)
            {
                return null;
            }

            // Matching is by RallaRia id alone, so a product of any type that carries that id is
            // found here.
            var product = catalog.FindBy<Product>(products => products.FirstOrDefault(p => p.Id.FindRallaRiaId() == chemical.Id));

            if (product != null)
            {
                // When that product is not a CropProtectionProduct, the as-cast gives null and
                // null is returned; nothing new is added.
                return product as CropProtectionProduct;
            }

            // Unlike the fertilizer mapper, this one calls the components mapper even when
            // ProductDetails is null; a null ReferenceId becomes ManufacturerId 0, and
            // FindAndMapBrand's null becomes BrandId 0 through GetValueOrDefault.
            var adaptChemical = new CropProtectionProduct
            {
                BrandId = FindAndMapBrand(catalog, chemical.Brand).GetValueOrDefault(),
                Category = GetCategory(chemical.ChemicalType),
                Description = chemical.Name,
                Form = _materialClassificationMapper.Map(chemical.MaterialClassification),
                ManufacturerId = chemical.ReferenceId.GetValueOrDefault(),
                ProductComponents = _productComponentsMapper.Map(catalog, chemical.ProductDetails),
                ProductType = ProductTypeEnum.Chemical,
                Status = chemical.Active ? ProductStatusEnum.Active : ProductStatusEnum.Inactive,
                ContextItems = new List<ContextItem>
                {
                    new ContextItem
                    {
                        // Holds the string form of isSetupOrDoc; the EPA item after it is added
                        // for every new product, whatever EpaRegistrationNumber holds.
                        Code = ContextItemCodes.IsSetupOrDoc,
                        Value = isSetupOrDoc.ToString()
                    },
                    GetEpaRegistrationNumberContextItem(chemical)
                }
            };

            // The RallaRia id must be present before the product is added so the lookup above can
            // find it next time.
            adaptChemical.Id.UniqueIds.Add(_uniqueIdMapper.Map<System.Guid>(chemical.Id));

            catalog.AddToCollection<Product>(adaptChemical);

            return adaptChemical;
        }

        /// <summary>
        /// Exact, case-sensitive match of the type name against ten names; for example "Herbicide"
        /// gives Herbicide but "herbicide" gives Other.
        /// </summary>
        private CategoryEnum GetCategory(ProductType chemicalType)
        {
            // A null type gives Other; a null Name fails every comparison below and also ends as
            // Other.
            if (chemicalType == null)
            {
                return CategoryEnum.Other;
            }

            if (chemicalType.Name == "Carrier")
            {
                return CategoryEnum.Carrier;
            }

            if (chemicalType.Name == "Additive")
            {
                return CategoryEnum.Additive;
            }

            if (chemicalType.Name == "Fungicide")
            {
                return CategoryEnum.Fungicide;
            }

            if (chemicalType.Name == "Growth Regulator")
            {
                return CategoryEnum.GrowthRegulator;
            }

            if (chemicalType.Name == "Herbicide")
            {
                return CategoryEnum.Herbicide;
            }

            if (chemicalType.Name == "Insecticide")
            {
                return CategoryEnum.Insecticide;
            }

            if (chemicalType.Name == "Nitrogen Stabilizer")
            {
                return CategoryEnum.NitrogenStabilizer;
            }

            if (chemicalType.Name == "Manure")
            {
                return CategoryEnum.Manure;
            }

            if (chemicalType.Name == "Adjuvant")
            {
                return CategoryEnum.Adjuvant;
            }

            if (chemicalType.Name == "Defoliant")
            {
                return CategoryEnum.Defoliant;
            }

            // Any name not listed above, including "Fertilizer", lands here.
            return CategoryEnum.Other;
        }

        /// <summary>
        /// Returns the mapped brand's ReferenceId, or null when the brand mapper returns nothing,
        /// leaving the default to the caller.
        /// </summary>
        private int? FindAndMapBrand(Catalog catalog, Brand cdfBrand)
        {
            var brand = _brandMapper.Map(cdfBrand, catalog);

            return brand == null ? null : (int?)brand.Id.ReferenceId;
        }

        /// <summary>
        /// The code is fixed and the value is taken from the chemical as it is, so the item exists
        /// even when the number is null.
        /// </summary>
        private static ContextItem GetEpaRegistrationNumberContextItem(Chemical chemical)
        {
            return new ContextItem
            {
                Code = "EPARegistrationNumber",
                Value = chemical.EpaRegistrationNumber
            };
        }
    }
}
