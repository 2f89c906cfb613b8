/*
 * Turns a protobuf farm and its client into an object-model Farm. The farm's entity goes through
 * UniqueEntityMapper, and the client is mapped through the injected client mapper and attached
 * only when that step yields a Farm.
 */
using Mapping = RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Models.Protobuf.masterdata;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.Import.Log
{
    public class FarmMapper : IFarmMapper
    {
        private readonly IClientMapper _clientMapper;
        private readonly UniqueEntityMapper _uniqueEntityMapper;

        /// <summary>
        /// The parameterless constructor uses a default ClientMapper; the other constructor lets a
        /// different IClientMapper be supplied.
        /// </summary>
        public FarmMapper() : this(new ClientMapper()) { }

        public FarmMapper(IClientMapper clientMapper)
        {
            _clientMapper = clientMapper;
            _uniqueEntityMapper = new UniqueEntityMapper();
        }

        public ObjectModel.Setup.Farm Map(Mapping.Farm farm, Mapping.Client client)
        {
            var protoNamedEntity = farm?.entity;
            var farmResult = _uniqueEntityMapper.Map<ObjectModel.Setup.Farm>(protoNamedEntity);

            // When the entity mapper gives null, the method returns null and the client is never
            // mapped.
            if (farmResult == null)
                return null;

            farmResult.Client = _clientMapper.Map(client);

            return farmResult;
        }
    }
}
