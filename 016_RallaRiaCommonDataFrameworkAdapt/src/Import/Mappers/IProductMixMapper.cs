/*
 * Declares conversion of ADAPT products into product mixes, either a list of mix products under a
 * Context value or a single product, with the catalog passed to both.
 */
using System.Collections.Generic;
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using AdaptApplicationDataModel = AgGateway.ADAPT.ApplicationDataModel;

namespace RallaRia.CommonDataFramework.AdaptMapper.Import.Mappers
{
    public interface IProductMixMapper
    {
        List<ProductMix> Map(AdaptApplicationDataModel.ADM.Catalog catalog, List<AdaptApplicationDataModel.Products.Product> mixProducts, Context isSetupOrDoc);

        ProductMix Map(AdaptApplicationDataModel.ADM.Catalog catalog, AdaptApplicationDataModel.Products.Product product);
    }
}
