using LogModel = RallaRia.CommonDataFramework.ObjectModel.Log;
using RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Models.Protobuf.masterdata;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.Import.Log
{
    /// <summary>
    /// Maps the session's producer (its named entity) to a log producer; none without an entity.
    /// </summary>
    public class ProducerMapper : IProducerMapper
    {
        private readonly IUniqueEntityMapper _uniqueEntityMapper;

        public ProducerMapper() : this(new UniqueEntityMapper()) { }

        public ProducerMapper(IUniqueEntityMapper uniqueEntityMapper)
        {
            _uniqueEntityMapper = uniqueEntityMapper;
        }

        public LogModel.Producer Map(Producer producer)
        {
            return producer?.entity == null ? null : _uniqueEntityMapper.Map<LogModel.Producer>(producer.entity);
        }
    }
}
