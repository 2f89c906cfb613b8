/*
 * Converts a protobuf master-data client into the setup-model Client by passing its wrapped entity
 * to a UniqueEntityMapper that is created once in the constructor and reused for every call.
 */
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Models.Protobuf.masterdata;
using Client = RallaRia.CommonDataFramework.ObjectModel.Setup.Client;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.Import.Log
{
    public class ClientMapper : IClientMapper
    {
        private readonly UniqueEntityMapper _uniqueEntityMapper;

        public ClientMapper()
        {
            _uniqueEntityMapper = new UniqueEntityMapper();
        }

        public Client Map(CardModel.Models.Protobuf.masterdata.Client client)
        {
            // A null client gives a null entity here instead of throwing.
            var entity = client?.entity;

            return _uniqueEntityMapper.Map<Client>(entity);
        }
    }
}
