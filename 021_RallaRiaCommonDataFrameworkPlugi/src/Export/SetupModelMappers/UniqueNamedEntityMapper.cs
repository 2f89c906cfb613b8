/*
 * Extends the unique entity mapping with a name. The unique entity mapper builds T with its base
 * fields and StringGuid, and then Name is copied from the source. T must derive from the
 * card-model UniqueNamedEntity, while the source is a setup-model UniqueEntity.
 */
using RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.SetupModel;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.Export.SetupModelMappers
{
    public class UniqueNamedEntityMapper : IUniqueNamedEntityMapper
    {
        private readonly IUniqueEntityMapper _uniqueEntityMapper;

        public UniqueNamedEntityMapper()
            : this(new UniqueEntityMapper())
        {
        }

        public UniqueNamedEntityMapper(IUniqueEntityMapper uniqueEntityMapper)
        {
            _uniqueEntityMapper = uniqueEntityMapper;
        }

        public T Map<T>(ObjectModel.Setup.UniqueEntity comUniqueEntity) where T : ProtobufMappers.CardModel.SetupModel.UniqueNamedEntity, new()
        {
            var gen4UniqueEntity = _uniqueEntityMapper.Map<T>(comUniqueEntity);
            // A null from the inner mapper is passed on without touching Name.
            if (gen4UniqueEntity == null)
            {
                return null;
            }

            gen4UniqueEntity.Name = comUniqueEntity.Name;
            return gen4UniqueEntity;
        }
    }
}
