/*
 * Declares conversion of a list of ADAPT device elements into implements, with the catalog
 * supplied once for the whole list.
 */
using System.Collections.Generic;
using AdaptApplicationDataModel = AgGateway.ADAPT.ApplicationDataModel;
using RallaRia.CommonDataFramework.ObjectModel.Setup;

namespace RallaRia.CommonDataFramework.AdaptMapper.Import.Mappers
{
    public interface IImplementMapper
    {
        List<Implement> Map(AdaptApplicationDataModel.ADM.Catalog catalog, List<AdaptApplicationDataModel.Equipment.DeviceElement> implements);
    }
}
