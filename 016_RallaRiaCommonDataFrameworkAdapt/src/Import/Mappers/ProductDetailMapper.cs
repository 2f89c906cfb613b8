/*
 * Maps ADAPT product components to ProductDetails by resolving each component's ingredient in the
 * catalog and converting its quantity with the injected mapper.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using AgGateway.ADAPT.ApplicationDataModel.ADM;
using AgGateway.ADAPT.ApplicationDataModel.Products;
using RallaRia.CommonDataFramework.AdaptMapper.Extensions;
using RallaRia.CommonDataFramework.ObjectModel.Setup;

namespace RallaRia.CommonDataFramework.AdaptMapper.Import.Mappers
{
    public class ProductDetailMapper : IProductDetailMapper
    {
        private readonly IVariableNumberMapper _variableNumberMapper;

        public ProductDetailMapper()
               : this(new VariableNumberMapper())
        {
        }

        public ProductDetailMapper(IVariableNumberMapper variableNumberMapper)
        {
            _variableNumberMapper = variableNumberMapper;
        }

        public List<ProductDetails> Map(List<ProductComponent> productComponents, Catalog catalog)
        {
            // A null component list gives an empty list, never null.
            if (productComponents == null)
            {
                return new List<ProductDetails>();
            }

            return productComponents
                .Select(x => Map(x, catalog)).ToList();
        }


        private ProductDetails Map(ProductComponent productComponent, Catalog catalog)
        {
            // SingleOrDefault throws if several ingredients share the reference id. A missing
            // ingredient gives Guid.Empty and an empty name, but the quantity is still mapped and
            // Active is still true.
            var ingredient =
                catalog.Ingredients.SingleOrDefault(x => x.Id.ReferenceId == productComponent.IngredientId);
            var productDetail = new ProductDetails
            {
                Id = ingredient?.Id.FindRallaRiaId() ?? Guid.Empty,
                Active = true,
                LastModified = DateTime.Today,
                Name = ingredient != null ? ingredient.Description : string.Empty,
                Value = _variableNumberMapper.Map(productComponent.Quantity)
            };

            return productDetail;
        }
    }
}
