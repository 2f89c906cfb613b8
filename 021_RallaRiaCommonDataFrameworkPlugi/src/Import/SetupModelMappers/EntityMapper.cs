/*
 * Creates an object-model entity of the requested type and fills its shared audit fields from a
 * card-model entity. Dates follow their Specified flags. Node and system identifiers are
 * normalised when they parse as GUIDs. A null entity gives null.
 */
using System;
using RallaRia.CommonDataFramework.ObjectModel.Setup;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.Import.SetupModelMappers
{
    using CardModel.SetupModel;

    public class EntityMapper : IEntityMapper
    {
        public T Map<T>(Entity entity) where T : ObjectModel.Setup.Entity, new()
        {
            if (entity == null)
            {
                return null;
            }

            // An unspecified date becomes null, and Archived is true only when it is both
            // specified and set. For the two system fields, a null or empty value falls back to
            // the client id, which is copied without normalisation.
            var mappedEntity = new T
            {
                LastModified = entity.LastModifiedDateSpecified ? (DateTime?)entity.LastModifiedDate : null,
                SourceNode = RemoveBraces(entity.SourceNode),
                Creator = entity.Creator,
                CreationDate = entity.CreationDateSpecified ? (DateTime?)entity.CreationDate : null,
                LastModifiedNode = RemoveBraces(entity.LastModifiedNode),
                LastModifiedSystem = string.IsNullOrEmpty(entity.LastModifiedSystem) ? entity.LastModifiedSystemClientId : RemoveBraces(entity.LastModifiedSystem),
                LastModifier = entity.LastModifier,
                SourceSystem = string.IsNullOrEmpty(entity.SourceSystem) ? entity.SourceSystemClientId : RemoveBraces(entity.SourceSystem),
                Archived = entity.ArchivedSpecified && entity.Archived
            };

            return mappedEntity;
        }

        /// <summary>
        /// Guid.TryParse accepts braced, parenthesised, hyphenated and 32-digit forms, and ToString
        /// rewrites them all as lowercase hyphenated text. So
        /// "{0F8FAD5B-D9CB-469F-A165-70867728950E}" becomes "0f8fad5b-d9cb-469f-a165-70867728950e".
        /// Null, and text that is not a GUID, come back unchanged.
        /// </summary>
        private string RemoveBraces(string value)
        {
            if (value == null)
            {
                return null;
            }

            if (Guid.TryParse(value, out var guid))
            {
                return guid.ToString();
            }
            return value;
        }
    }
}
