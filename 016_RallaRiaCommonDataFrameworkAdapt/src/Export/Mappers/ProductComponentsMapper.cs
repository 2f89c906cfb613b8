/*
 * Converts a list of product details into ADAPT product components, one per entry and in input
 * order. Each component gets its ingredient id from the ingredient mapper's lookup against the
 * catalog and its quantity from the numeric value mapper. Every component is marked as a product
 * and never as a carrier.
 */
using System.Collections.Generic;
using System.Linq;
using AgGateway.ADAPT.ApplicationDataModel.ADM;
using AgGateway.ADAPT.ApplicationDataModel.Products;
using RallaRia.CommonDataFramework.ObjectModel.Setup;

namespace RallaRia.CommonDataFramework.AdaptMapper.Export.Mappers
{
   public class ProductComponentsMapper : IProductComponentsMapper
   {
      private readonly INumericRepresentationValueMapper _numericRepresentationValueMapper;
      private readonly IIngredientMapper _ingredientMapper;

      public ProductComponentsMapper() : this(new NumericRepresentationValueMapper(), new IngredientMapper())
      {
         
      }

      public ProductComponentsMapper(INumericRepresentationValueMapper numericRepresentationValueMapper, IIngredientMapper ingredientMapper)
      {
         _numericRepresentationValueMapper = numericRepresentationValueMapper;
         _ingredientMapper = ingredientMapper;
      }

      public List<ProductComponent> Map(Catalog catalog, List<ProductDetails> productDetails)
      {
         // A null input list gives an empty list rather than null, so callers can enumerate the
         // result without checking it.
         if (productDetails == null) return new List<ProductComponent>();
         return productDetails.Select(x => Map(catalog, x)).ToList();
      }

      private ProductComponent Map(Catalog catalog, ProductDetails productDetails)
      {
         return new ProductComponent()
         {
            IngredientId = FindAndMapIngredient(catalog, productDetails),
            Quantity = _numericRepresentationValueMapper.Map(productDetails.Value),
            IsCarrier = false,
            IsProduct = true
         };
      }

      private int FindAndMapIngredient(Catalog catalog, ProductDetails productDetails)
      {
         var matchingIngredient = _ingredientMapper.Map(catalog, productDetails);
         // When the ingredient mapper returns no match, the id falls back to 0 instead of
         // throwing.
         return matchingIngredient?.Id.ReferenceId ?? 0;
      }
   }
}
