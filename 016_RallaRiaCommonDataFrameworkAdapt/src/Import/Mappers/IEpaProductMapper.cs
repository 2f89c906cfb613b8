/*
 * Declares conversion of one ADAPT product into an EpaProduct, with the catalog passed alongside
 * the product.
 */
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using AdaptApplicationDataModel = AgGateway.ADAPT.ApplicationDataModel;

namespace RallaRia.CommonDataFramework.AdaptMapper.Import.Mappers
{
    public interface IEpaProductMapper
    {
        EpaProduct Map(AdaptApplicationDataModel.ADM.Catalog catalog, AdaptApplicationDataModel.Products.Product adaptProduct);
    }
}
