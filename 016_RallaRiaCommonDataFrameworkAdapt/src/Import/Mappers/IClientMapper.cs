/*
 * Declares conversion of ADAPT growers into client objects, as a list under a given Context or one
 * grower at a time.
 */
using System.Collections.Generic;
using RallaRia.CommonDataFramework.ObjectModel.Setup;

namespace RallaRia.CommonDataFramework.AdaptMapper.Import.Mappers
{
    public interface IClientMapper
    {
        List<Client> Map(List<AgGateway.ADAPT.ApplicationDataModel.Logistics.Grower> growers, Context isSetupOrDoc);
        Client Map(AgGateway.ADAPT.ApplicationDataModel.Logistics.Grower grower);
    }
}
