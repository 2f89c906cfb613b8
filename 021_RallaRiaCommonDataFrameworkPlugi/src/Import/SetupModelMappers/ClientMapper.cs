/*
 * Resolves protobuf clients into common-model clients. If the common setup model already has a
 * client with the same GUID, that client is reused. Otherwise a new client is built and added to
 * that model's Clients list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using RallaRia.CommonDataFramework.ObjectModel.Setup;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.Import.SetupModelMappers
{
    public class ClientMapper : IClientMapper
    {
        private readonly IUniqueNamedEntityMapper _uniqueNamedEntityMapper;

        public ClientMapper()
            : this(new UniqueNamedEntityMapper())
        {
        }

        public ClientMapper(IUniqueNamedEntityMapper uniqueNamedEntityMapper)
        {
            _uniqueNamedEntityMapper = uniqueNamedEntityMapper;
        }

        public List<RallaRia.CommonDataFramework.ObjectModel.Setup.Client> Map(
            RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.SetupModel.SetupModel gen4SetupModel,
            RallaRia.CommonDataFramework.ObjectModel.Setup.ISetupModel comSetupModel)
        {
            // A null model or client list gives an empty list, and null entries are skipped. A
            // client with an empty GUID still adds a null element.
            return gen4SetupModel?.Client?.Where(x=>x!=null).Select(x => Map(x, comSetupModel)).ToList() ?? new List<Client>();
        }

        public Client Map(RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.SetupModel.Client gen4Client, ISetupModel comSetupModel)
        {
            // If the client is null or its GUID string is empty, the method returns null. A
            // non-empty string that is not a valid GUID makes Guid.Parse throw.
            if (string.IsNullOrEmpty(gen4Client?.StringGuid)) return null;

            return comSetupModel.FindClient(Guid.Parse(gen4Client.StringGuid)) ?? CreateAndAddClient(gen4Client, comSetupModel);
        }


        private Client CreateAndAddClient(RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.SetupModel.Client gen4Client, ISetupModel comSetupModel)
        {
            var com = _uniqueNamedEntityMapper.Map<RallaRia.CommonDataFramework.ObjectModel.Setup.Client>(gen4Client);
            // Creates the Clients list when the setup model has none yet, so Add has a list to add
            // to.
            if (comSetupModel.Clients == null) comSetupModel.Clients = new List<Client>();
            comSetupModel.Clients.Add(com);
            return com;
        }
    }
}
