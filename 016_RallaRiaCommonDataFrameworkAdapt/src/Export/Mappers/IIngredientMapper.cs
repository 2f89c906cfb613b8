/*
 * Declares one call that builds an ADAPT Ingredient from JOD.ProductDetails, with the Catalog as
 * the first argument.
 */
using AgGateway.ADAPT.ApplicationDataModel.ADM;
using AgGateway.ADAPT.ApplicationDataModel.Products;
using JOD = RallaRia.CommonDataFramework.ObjectModel.Setup;

namespace RallaRia.CommonDataFramework.AdaptMapper.Export.Mappers {
    public interface IIngredientMapper {
        Ingredient Map(Catalog catalog, JOD.ProductDetails productDetails);
    }
}
