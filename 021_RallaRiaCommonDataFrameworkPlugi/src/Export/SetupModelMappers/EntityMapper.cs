/*
 * Copies the common audit fields of a setup-model entity onto a new card-model entity of type T;
 * DefinedEntityMapper uses this class by default as its first step before adding Id and Name.
 */
namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.Export.SetupModelMappers
{
    using RallaRia.CommonDataFramework.ObjectModel.Setup;
    using RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.SetupModel;

    public class EntityMapper:IEntityMapper
    {
        public T Map<T>(ObjectModel.Setup.Entity entity) where T : CardModel.SetupModel.Entity, new()
        {
            if (entity == null)
                return null;

            // Each nullable date becomes the DateTime default when absent, and its Specified flag
            // is set from HasValue so a missing date can be told apart from a real one; Archived
            // is copied as is and ArchivedSpecified is always true.
            var entityCMs = new T
            {
                LastModifiedDate = entity.LastModified ?? default(System.DateTime),
                LastModifiedDateSpecified = entity.LastModified.HasValue,
                SourceNode = entity.SourceNode,
                Creator = entity.Creator,
                CreationDate = entity.CreationDate ?? default(System.DateTime),
                CreationDateSpecified = entity.CreationDate.HasValue,
                LastModifiedNode = entity.LastModifiedNode,
                LastModifiedSystemClientId = entity.LastModifiedSystem,
                LastModifier = entity.LastModifier,
                SourceSystemClientId = entity.SourceSystem,
                Archived = entity.Archived,
                ArchivedSpecified = true
            };

            return entityCMs;
        }
    }
}
