/*
 * Builds card-model clients from setup-model clients. Null entries and clients named exactly "---"
 * are skipped. For the rest, a client already held by the supplied setup model under the same Id
 * is reused, and only otherwise is a new one created by the unique-named-entity mapper.
 */
using System.Collections.Generic;
using System.Linq;
using RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.SetupModel;
using ComClient = RallaRia.CommonDataFramework.ObjectModel.Setup.Client;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.Export.SetupModelMappers
{
    public class ClientMapper : IClientMapper
    {
        private readonly IUniqueNamedEntityMapper _uniqueNamedEntityMapper;

        public ClientMapper() :
            this(new UniqueNamedEntityMapper())
        {
        }

        public ClientMapper(IUniqueNamedEntityMapper uniqueNamedEntityMapper)
        {
            _uniqueNamedEntityMapper = uniqueNamedEntityMapper;
        }

        public List<Client> Map(List<ComClient> comClients, ISetupModel gen4SetupModel)
        {
            if (comClients == null)
            {
                return new List<Client>();
            }

            // Filtering happens before mapping, so skipped clients never reach the setup-model
            // lookup and the result may be shorter than the input.
            return comClients
                .Where(x => x != null && x.Name != "---")
                .Select(x => Map(x, gen4SetupModel))
                .ToList();
        }

        private Client Map(ComClient comClient, ISetupModel gen4SetupModel)
        {
            // FindClient is consulted first, so a client with a known Id is shared rather than
            // duplicated; gen4SetupModel must be non-null whenever any client survives the filter.
            return gen4SetupModel.FindClient(comClient.Id) ?? _uniqueNamedEntityMapper.Map<Client>(comClient);
        }
    }
}
