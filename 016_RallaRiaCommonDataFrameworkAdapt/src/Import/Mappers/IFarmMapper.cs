/*
 * Declares conversion of ADAPT farms into farm objects, either as a list under a given Context or
 * one farm at a time; both overloads need the catalog.
 */
using System.Collections.Generic;
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using AdaptApplicationDataModel = AgGateway.ADAPT.ApplicationDataModel;

namespace RallaRia.CommonDataFramework.AdaptMapper.Import.Mappers
{
    public interface IFarmMapper
    {
        List<Farm> Map(AdaptApplicationDataModel.ADM.Catalog catalog, List<AdaptApplicationDataModel.Logistics.Farm> farms, Context isSetupOrDoc);

        Farm Map(AdaptApplicationDataModel.ADM.Catalog catalog, AdaptApplicationDataModel.Logistics.Farm farm);
    }
}
