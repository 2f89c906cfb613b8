/*
 * Builds an object-model defined entity of the requested type. It runs the shared entity mapping
 * first, then copies Id and Name from the card-model defined entity.
 */
using RallaRia.CommonDataFramework.ObjectModel.Setup;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.Import.SetupModelMappers
{
    public class DefinedEntityMapper : IDefinedEntityMapper
    {
        private readonly IEntityMapper _entityMapper;

        public DefinedEntityMapper() : this(new EntityMapper())
        {
        }

        public DefinedEntityMapper(IEntityMapper entityMapper)
        {
            _entityMapper = entityMapper;
        }

        public T Map<T>(CardModel.SetupModel.DefinedEntity gen4DefinedEntity) where T: DefinedEntity, new()
        {
            var definedEntity = _entityMapper.Map<T>(gen4DefinedEntity);
            // The default EntityMapper returns null for a null input; that null is passed back
            // before Id or Name is read.
            if (definedEntity == null)
            {
                return null;
            }

            definedEntity.Id = gen4DefinedEntity.Id;
            definedEntity.Name = gen4DefinedEntity.Name;
            return definedEntity;
        }
    }
}
