/*
 * Declares one call that returns a list of ADAPT ProductComponent objects from a list of
 * JOD.ProductDetails, with the Catalog first.
 */
using AgGateway.ADAPT.ApplicationDataModel.ADM;
using AgGateway.ADAPT.ApplicationDataModel.Products;
using System.Collections.Generic;
using JOD = RallaRia.CommonDataFramework.ObjectModel.Setup;


namespace RallaRia.CommonDataFramework.AdaptMapper.Export.Mappers {
    public interface IProductComponentsMapper {
        List<ProductComponent> Map(Catalog catalog, List<JOD.ProductDetails> productDetails);
    }
}
