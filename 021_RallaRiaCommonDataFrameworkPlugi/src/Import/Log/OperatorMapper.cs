using RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Models.Protobuf.masterdata;
using Setup = RallaRia.CommonDataFramework.ObjectModel.Setup;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.Import.Log
{
    /// <summary>
    /// Maps the session's operator (its named entity) to a setup operator; none without an entity.
    /// </summary>
    public class OperatorMapper : IOperatorMapper
    {
        private readonly IUniqueEntityMapper _uniqueEntityMapper;

        public OperatorMapper() : this(new UniqueEntityMapper()) { }

        public OperatorMapper(IUniqueEntityMapper uniqueEntityMapper)
        {
            _uniqueEntityMapper = uniqueEntityMapper;
        }

        public Setup.Operator Map(Operator protoOperator)
        {
            return protoOperator?.entity == null ? null : _uniqueEntityMapper.Map<Setup.Operator>(protoOperator.entity);
        }
    }
}
