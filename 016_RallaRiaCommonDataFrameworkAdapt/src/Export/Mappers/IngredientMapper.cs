/*
 * Turns product details into an ADAPT ingredient in the catalog: an existing ingredient whose
 * unique id matches the product's Id is returned as is, and otherwise a new
 * CropNutritionIngredient named after the product is created, given that id and added.
 */
using System.Linq;
using AgGateway.ADAPT.ApplicationDataModel.ADM;
using AgGateway.ADAPT.ApplicationDataModel.Products;
using RallaRia.CommonDataFramework.AdaptMapper.Extensions;
using RallaRia.CommonDataFramework.ObjectModel.Setup;

namespace RallaRia.CommonDataFramework.AdaptMapper.Export.Mappers
{
    public class IngredientMapper : IIngredientMapper
    {
        private readonly IUniqueIdMapper _uniqueIdMapper;

        public IngredientMapper()
            :this(new UniqueIdMapper())
        {
        }

        public IngredientMapper(IUniqueIdMapper uniqueIdMapper)
        {
            _uniqueIdMapper = uniqueIdMapper;
        }

        public Ingredient Map(Catalog catalog, ProductDetails productDetails)
        {
            if (productDetails == null) return null;
            var existingAdaptIngredient = catalog.FindBy<Ingredient>(ingredients => ingredients.FirstOrDefault(i => i.Id.FindRallaRiaId() == productDetails.Id));
            if (existingAdaptIngredient != null) return existingAdaptIngredient;

            var adaptIngredient = new CropNutritionIngredient { Description = productDetails.Name };
            adaptIngredient.Id.UniqueIds.Add(_uniqueIdMapper.Map(productDetails.Id));
            // The type argument is Ingredient, matching the FindBy<Ingredient> lookup above,
            // rather than the concrete CropNutritionIngredient type.
            catalog.AddToCollection<Ingredient>(adaptIngredient);
            return adaptIngredient;
        }
    }
}
