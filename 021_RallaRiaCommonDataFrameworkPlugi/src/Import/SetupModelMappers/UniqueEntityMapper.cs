/*
 * Builds setup-model unique entities of a caller-chosen type T, starting from the entity mapper's
 * result and then setting the Id from the source guid string. The named-spatial-item and
 * unique-named-entity overloads cast down to the unique-entity overload and then add the Name. The
 * string overload creates a fresh T holding only an Id.
 */
using System;
using RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.SetupModel;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.Import.SetupModelMappers
{
    public class UniqueEntityMapper : IUniqueEntityMapper
    {
        private readonly IEntityMapper _entityMapper;

        public UniqueEntityMapper() : this(new EntityMapper())
        {
        }

        public UniqueEntityMapper(IEntityMapper entityMapper)
        {
            _entityMapper = entityMapper;
        }

        public T Map<T>(UniqueEntity gen4UniqueEntity) where T : ObjectModel.Setup.UniqueEntity, new()
        {
            var entity = _entityMapper.Map<T>(gen4UniqueEntity);

            if (entity == null)
            {
                return null;
            }

            // An empty or whitespace guid becomes Guid.Empty. Any other string must parse, or
            // Guid.Parse throws FormatException.
            entity.Id = !string.IsNullOrWhiteSpace(gen4UniqueEntity.StringGuid)
                    ? Guid.Parse(gen4UniqueEntity.StringGuid)
                    : Guid.Empty;

            return entity;
        }

        public T Map<T>(NamedSpatialItem namedSpatialItem) where T : ObjectModel.Setup.UniqueEntity, new()
        {
            if (namedSpatialItem == null)
                return null;

            // The cast selects the UniqueEntity overload, so this call does not recurse into
            // itself.
            var entity = Map<T>((UniqueEntity)namedSpatialItem);
            if (entity == null)
                return null;

            entity.Name = namedSpatialItem.Name;
            return entity;
        }

        public T Map<T>(UniqueNamedEntity uniqueNamedEntity) where T : ObjectModel.Setup.UniqueEntity, new()
        {
            if (uniqueNamedEntity == null)
                return null;

            var entity = Map<T>((UniqueEntity)uniqueNamedEntity);
            if (entity == null)
                return null;

            entity.Name = uniqueNamedEntity.Name;

            return entity;
        }

        public T Map<T>(string stringGuid) where T : ObjectModel.Setup.UniqueEntity, new()
        {
            // No entity mapper is involved here, so only Id is set on the new instance.
            return new T
            {
                Id = !string.IsNullOrWhiteSpace(stringGuid) ? Guid.Parse(stringGuid) : Guid.Empty
            };
        }
    }
}
