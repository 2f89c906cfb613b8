/*
 * Declares conversion of ADAPT products into fertilizers, singly or as a list under a Context
 * value, with the catalog passed to both.
 */
using System.Collections.Generic;
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using AdaptApplicationDataModel = AgGateway.ADAPT.ApplicationDataModel;

namespace RallaRia.CommonDataFramework.AdaptMapper.Import.Mappers
{
    public interface IFertilizerMapper
    {
        /// <summary>
        /// The isCarrier flag defaults to false when the argument is omitted.
        /// </summary>
        Fertilizer Map(AdaptApplicationDataModel.ADM.Catalog catalog, AdaptApplicationDataModel.Products.Product product, bool isCarrier = false);

        List<Fertilizer> Map(AdaptApplicationDataModel.ADM.Catalog catalog, List<AdaptApplicationDataModel.Products.Product> products, Context isSetupOrDoc);
    }
}
