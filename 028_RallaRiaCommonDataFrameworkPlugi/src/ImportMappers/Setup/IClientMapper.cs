/*
 * Contract for mapping IClient items into Client objects, either as a whole list or one at a time,
 * using the setup model.
 */
using System.Collections.Generic;
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Setup;

namespace RallaRia.CommonDataFramework.Plugins.RCDMapper.ImportMappers.Setup
{
    public interface IClientMapper
    {
        List<Client> Map(IList<IClient> clients, ISetupModel setupModel);
        Client Map(IClient client, ISetupModel setupModel);
    }
}
