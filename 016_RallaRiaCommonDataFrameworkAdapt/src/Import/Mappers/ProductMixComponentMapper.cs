/*
 * Converts ADAPT product components into mix components by finding each component's ingredient
 * among the catalog's products by reference id. The matched product goes to the chemical mapper if
 * it is a crop protection product, or to the fertilizer mapper if it is a crop nutrition product.
 * The component quantity becomes the solution rate. The list overload sends each element through
 * the single overload and keeps the results in order, so a component whose product can't be
 * resolved stays in the list as a null entry. The isCarrier flag is passed unchanged to whichever
 * product mapper is chosen.
 */
using System.Collections.Generic;
using System.Linq;
using AgGateway.ADAPT.ApplicationDataModel.ADM;
using AgGateway.ADAPT.ApplicationDataModel.Products;
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using Product = AgGateway.ADAPT.ApplicationDataModel.Products.Product;

namespace RallaRia.CommonDataFramework.AdaptMapper.Import.Mappers
{
    public class ProductMixComponentMapper : IProductMixComponentMapper
    {
        private readonly IVariableNumberMapper _variableNumberMapper;
        private readonly IChemicalMapper _chemicalMapper;
        private readonly IFertilizerMapper _fertilizerMapper;
        
        public ProductMixComponentMapper() :
            this(new VariableNumberMapper(),
                 new ChemicalMapper(),
                 new FertilizerMapper())
        {
        }

        public ProductMixComponentMapper(IVariableNumberMapper variableNumberMapper,
            IChemicalMapper chemicalMapper, IFertilizerMapper fertilizerMapper)
        {
            _variableNumberMapper = variableNumberMapper;
            _chemicalMapper = chemicalMapper;
            _fertilizerMapper = fertilizerMapper;
        }

        public List<ProductMixComponent> Map(Catalog catalog, List<ProductComponent> productComponents)
        {
            // A null list gives null back rather than an empty list.
            if (productComponents == null)
            {
                return null;
            }
            return productComponents.Select(x => Map(catalog, x)).ToList();
        }

        /// <summary>
        /// Returns null for a null component, and also when no mappable product is found.
        /// </summary>
        public ProductMixComponent Map(Catalog catalog, ProductComponent productComponent, bool isCarrier = false)
        {
            if (productComponent == null)
            {
                return null;
            }

            // SingleOrDefault throws InvalidOperationException if two catalog products share the
            // ingredient's reference id. A null Products collection counts as no match.
            var matchSpecificId = catalog.Products != null ? catalog.Products.SingleOrDefault(x => x.Id.ReferenceId == productComponent.IngredientId) : null;
            var matchGenericId = catalog.Products != null ? catalog.Products.SingleOrDefault(x => x.Id.ReferenceId == productComponent.IngredientId) : null;

            var matchingProduct = matchSpecificId ?? matchGenericId;

            var mixComponent = new ProductMixComponent
            {
                SolutionRate = _variableNumberMapper.Map(productComponent.Quantity),
                Product = GetRelatedProduct(catalog, matchingProduct, isCarrier),
            };

            // The solution rate is mapped before this check, but it is dropped when the component
            // has no related product.
            return mixComponent.Product == null ? null : mixComponent;
        }

        /// <summary>
        /// Chooses the mapper by runtime type. A null matchingProduct fails both type tests and so
        /// yields null.
        /// </summary>
        private EpaProduct GetRelatedProduct(Catalog catalog, Product matchingProduct, bool isCarrier)
        {
            if (matchingProduct is CropProtectionProduct)
            {
                return _chemicalMapper.Map(catalog, matchingProduct, isCarrier);
            }
            if (matchingProduct is CropNutritionProduct)
            {
                return _fertilizerMapper.Map(catalog, matchingProduct, isCarrier);
            }
            return null;
        }
    }
}
