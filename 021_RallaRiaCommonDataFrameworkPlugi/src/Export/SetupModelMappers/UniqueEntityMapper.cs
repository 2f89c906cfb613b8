/*
 * Forms one step of the entity mapping chain. The entity mapper creates and fills the base object
 * of type T, and this mapper adds the StringGuid. The named and reference entity mappers build on
 * this one in turn.
 */
using RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.SetupModel;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.Export.SetupModelMappers
{
    public class UniqueEntityMapper : IUniqueEntityMapper
    {
        private readonly IEntityMapper _entityMapper;

        public UniqueEntityMapper()
            : this(new EntityMapper())
        {
        }

        public UniqueEntityMapper(IEntityMapper entityMapper)
        {
            _entityMapper = entityMapper;
        }

        public T Map<T>(ObjectModel.Setup.UniqueEntity comUniqueEntity) where T : ProtobufMappers.CardModel.SetupModel.UniqueEntity, new()
        {
            // When the entity mapper returns null, the result is null and StringGuid is not read.
            var gen4UniqueEntity = _entityMapper.Map<T>(comUniqueEntity);
            if (gen4UniqueEntity == null)
            {
                return null;
            }
            
            gen4UniqueEntity.StringGuid       = comUniqueEntity.StringGuid;
            return gen4UniqueEntity;
        }
    }
}
