/*
 * Builds a card-model defined entity of type T by letting the injected IEntityMapper fill the
 * common entity fields, then copying Id and Name on top.
 */
namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.Export.SetupModelMappers
{
    using RallaRia.CommonDataFramework.ObjectModel.Setup;
    using RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.SetupModel;

    public class DefinedEntityMapper:IDefinedEntityMapper
    {
        private readonly IEntityMapper _entityMapper;

        public DefinedEntityMapper():this(new EntityMapper())
        {
        }

        public DefinedEntityMapper(IEntityMapper entityMapper)
        {
            _entityMapper = entityMapper;
        }

        public T Map<T>(ObjectModel.Setup.DefinedEntity comDefinedEntity)
            where T : CardModel.SetupModel.DefinedEntity, new()
        {
            var entity = _entityMapper.Map<T>(comDefinedEntity);

            // A null from the entity mapper is returned as is, so Id and Name are only read once
            // an entity exists.
            if (entity == null)
                return null;

            entity.Id = comDefinedEntity.Id;
            entity.Name = comDefinedEntity.Name;
            return entity;
        }
    }
}
