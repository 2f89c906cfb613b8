/*
 * Declares conversion of ADAPT device elements into machines, either a whole list or one element,
 * with the catalog passed to both overloads.
 */
using System.Collections.Generic;
using ADM = AgGateway.ADAPT.ApplicationDataModel;
using RallaRia.CommonDataFramework.ObjectModel.Setup;

namespace RallaRia.CommonDataFramework.AdaptMapper.Import.Mappers
{
    public interface IMachineMapper
    {
        List<Machine> Map(ADM.ADM.Catalog catalog, List<ADM.Equipment.DeviceElement> deviceElements);

        Machine Map(ADM.ADM.Catalog catalog, ADM.Equipment.DeviceElement deviceElement);
    }
}
