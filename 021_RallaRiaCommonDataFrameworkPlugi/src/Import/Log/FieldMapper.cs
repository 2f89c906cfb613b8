/*
 * Converts a protobuf field, with its farm and client, into an object-model Field. The unique
 * entity mapper creates the Field from the field's entity. The result is null when there is no
 * field or the mapper returns nothing.
 */
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using Client = RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Models.Protobuf.masterdata.Client;
using Field = RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Models.Protobuf.masterdata.Field;
using Farm = RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Models.Protobuf.masterdata.Farm;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.Import.Log
{
    public class FieldMapper : IFieldMapper
    {
        private readonly IFarmMapper _farmMapper;
        private readonly IClientMapper _clientMapper;
        private readonly UniqueEntityMapper _uniqueEntityMapper;

        public FieldMapper() : this(new FarmMapper(), new ClientMapper())
        {
        }

        public FieldMapper(IFarmMapper farmMapper, IClientMapper clientMapper)
        {
            _farmMapper = farmMapper;
            _clientMapper = clientMapper;
            // This mapper is created directly, not injected, unlike the farm and client mappers.
            _uniqueEntityMapper = new UniqueEntityMapper();
        }

        public RallaRia.CommonDataFramework.ObjectModel.Setup.Field Map(Field field, Farm farm, Client client)
        {
            // A null field passes a null entity to the mapper, and a null result stops the
            // mapping.
            var namedEntity = field?.entity;
            RallaRia.CommonDataFramework.ObjectModel.Setup.Field result =
                _uniqueEntityMapper.Map<RallaRia.CommonDataFramework.ObjectModel.Setup.Field>(namedEntity);
            if (result == null)
            {
                return null;
            }
            // The farm mapper receives the client too. The client is attached directly only when
            // no farm is given.
            result.Farm = _farmMapper.Map(farm, client);
            if (farm == null)
            {
                result.Client = _clientMapper.Map(client);
            }

            return result;
        }
    }
}
