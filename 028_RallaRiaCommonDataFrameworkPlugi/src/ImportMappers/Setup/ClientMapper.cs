/*
 * Maps imported clients onto framework Client objects, reusing one found by ID in the setup model
 * and otherwise creating it with the entity mapper and appending it to the model's Clients list.
 */
using System.Collections.Generic;
using System.Linq;
using RallaRia.CommonDataFramework.ObjectModel;
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using RallaRia.CommonDataFramework.Plugins.RCD.Models;
using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Setup;
using Client = RallaRia.CommonDataFramework.ObjectModel.Setup.Client;

namespace RallaRia.CommonDataFramework.Plugins.RCDMapper.ImportMappers.Setup
{
	public class ClientMapper : IClientMapper
	{
		private readonly EntityMapper _entityMapper;

		public ClientMapper()
		{
			_entityMapper = new EntityMapper();
		}

		public List<Client> Map(IList<IClient> clients, ISetupModel setupModel)
		{
			// A null list yields an empty list.
			if (clients == null) {
				return new List<Client>();
			}

			// Map each of the clients and add it the result
			return clients.Select(client => Map(client, setupModel)).ToList();
		}

		public Client Map(IClient client, ISetupModel setupModel)
		{
			// Get the client from the common data framework setup model
			var cdfClient = setupModel.FindClient(client.ID);

			return cdfClient ?? CreateAndAddClient(client, setupModel);
		}

		private Client CreateAndAddClient(IClient client, ISetupModel setupModel)
		{
			var cdfClient = _entityMapper.Map<Client>(client);

			// Clients is created when absent so the first client can be added.
			if (setupModel.Clients == null) {
				setupModel.Clients = new List<Client>();
			}
			setupModel.Clients.Add(cdfClient);

			return cdfClient;
		}
	}
}
