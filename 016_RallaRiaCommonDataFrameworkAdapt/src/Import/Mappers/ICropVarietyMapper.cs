/*
 * Declares conversion of ADAPT products into crop varieties; both overloads take the catalog
 * alongside the product, and the list overload also takes a Context value.
 */
using System.Collections.Generic;
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using AdaptApplicationDataModel = AgGateway.ADAPT.ApplicationDataModel;

namespace RallaRia.CommonDataFramework.AdaptMapper.Import.Mappers
{
    public interface ICropVarietyMapper
    {
        CropVariety Map(AdaptApplicationDataModel.ADM.Catalog catalog, AdaptApplicationDataModel.Products.Product product);
        List<CropVariety> Map(AdaptApplicationDataModel.ADM.Catalog catalog, List<AdaptApplicationDataModel.Products.Product> products, Context context);
    }
}
