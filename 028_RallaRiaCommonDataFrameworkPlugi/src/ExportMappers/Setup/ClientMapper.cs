using System;
using System.Collections.Generic;
using System.Linq;
using RallaRia.CommonDataFramework.ObjectModel.Exceptions;
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Setup;
using RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.Factories;

namespace RallaRia.CommonDataFramework.Plugins.RCDMapper.ExportMappers.Setup
{
    /// <summary>
    /// Maps common client objects to the RCD model objects
    /// </summary>
    public class ClientMapper : IClientMapper
    {
        private readonly IRcdModelFactory _factory;
        private readonly IEntityMapper _entityMapper;

        public ClientMapper(IRcdModelFactory factory) : this(factory, new EntityMapper()) { }
        public ClientMapper(IRcdModelFactory factory, IEntityMapper entityMapper)
        {
            _factory = factory;
            _entityMapper = entityMapper;
        }

        /// <summary>
        /// Maps a collection of common client objects
        /// </summary>
        /// <param name="clients">Client objects</param>
        /// <param name="setup">RCD Setup Instance</param>
        /// <returns>A collection of RCD client objects</returns>
        public IList<IClient> Map(List<Client> clients, ISetup setup)
        {
            // A null list gives an empty list. Null clients map to null entries.
            return clients == null ? new List<IClient>() : clients.Select(c => Map(c, setup)).ToList();
        }

        /// <summary>
        /// Maps a common client object to an RCD client object
        /// </summary>
        /// <param name="client">Client object</param>
        /// <param name="setup">RCD Setup</param>
        /// <returns>Newly created RCD client object or pre-existing client object</returns>
        public IClient Map(Client client, ISetup setup)
        {
            if (client == null)
                return null;

            // A client already in the setup with the same Id is reused instead of being added
            // twice.
            return setup.FindClient(client.Id) ?? CreateAndAddClient(client, setup);
        }

        private IClient CreateAndAddClient(Client client, ISetup setup)
        {
            try
            {
                if (setup.Clients == null)
                    setup.Clients = new List<IClient>();

                // The names already in use are captured before the new client is added and passed
                // to the entity mapper.
                var clientNames = setup.Clients.Select(c => c.Name).ToList();
                var newClient = _factory.CreateClient(client.Id, NameSanitizer.Clean(client.Name));

                _entityMapper.Map(client, newClient, clientNames);

                // Added only after mapping succeeds, so a failure leaves no half-built client in
                // the setup. An empty list may already have been created.
                setup.Clients.Add(newClient);
                return newClient;
            }
            catch (Exception e)
            {
                // Any failure is rethrown with the client's Id and name so the record can be
                // identified. The original exception is kept as the inner one.
                throw new EntityMappingException(client.Id.ToString(), client.Name, EntityType.Client, e.Message, e);
            }
        }
    }
}
