/*
 * Maps a card-model unique named entity to a setup-model entity of type T by letting the
 * unique-entity mapper build it and then copying the name. A null result from that mapper is
 * passed back as null.
 */
using RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.SetupModel;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.Import.SetupModelMappers
{
    public class UniqueNamedEntityMapper : IUniqueNamedEntityMapper
    {
        private readonly IUniqueEntityMapper _uniqueEntityMapper;

        public UniqueNamedEntityMapper() : this(new UniqueEntityMapper())
        {
        }

        public UniqueNamedEntityMapper(IUniqueEntityMapper uniqueEntityMapper)
        {
            _uniqueEntityMapper = uniqueEntityMapper;
        }

        public T Map<T>(UniqueNamedEntity gen4UniqueNamedEntity) where T : ObjectModel.Setup.UniqueEntity, new()
        {
            var uniqueNamedEntity = _uniqueEntityMapper.Map<T>(gen4UniqueNamedEntity);

            if (uniqueNamedEntity == null)
            {
                return null;
            }

            // Name is set only after the null check, so it is read only from a source the inner
            // mapper turned into an entity.
            uniqueNamedEntity.Name = gen4UniqueNamedEntity.Name;

            return uniqueNamedEntity;
        }
    }
}
