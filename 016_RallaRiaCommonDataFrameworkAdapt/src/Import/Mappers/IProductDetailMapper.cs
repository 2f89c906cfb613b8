/*
 * Declares conversion of ADAPT product components into a list of ProductDetails; here the catalog
 * comes after the components.
 */
using ADM = AgGateway.ADAPT.ApplicationDataModel;
using System.Collections.Generic;
using RallaRia.CommonDataFramework.ObjectModel.Setup;

namespace RallaRia.CommonDataFramework.AdaptMapper.Import.Mappers
{
    public interface IProductDetailMapper
    {
        List<ProductDetails> Map(List<ADM.Products.ProductComponent> productComponents, ADM.ADM.Catalog catalog);
    }
}
