/*
 * Maps framework Client objects to RCD IClient objects. The list form takes a concrete List and
 * the other form a single Client, each with an ISetup.
 */
using System.Collections.Generic;
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Setup;

namespace RallaRia.CommonDataFramework.Plugins.RCDMapper.ExportMappers.Setup
{
    public interface IClientMapper
    {
        IList<IClient> Map(List<Client> clients, ISetup setup);

        IClient Map(Client client, ISetup setup);
    }
}
