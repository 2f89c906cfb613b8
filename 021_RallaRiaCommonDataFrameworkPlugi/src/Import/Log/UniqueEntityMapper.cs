/*
 * Converts a protobuf master-data NamedEntity into a new instance of any UniqueEntity subtype by
 * copying its id, name, modification time and source node. A null input yields default(T).
 */
using System;
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Models.Protobuf.masterdata;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.Import.Log
{
    public class UniqueEntityMapper : IUniqueEntityMapper
    {
        public T Map<T>(NamedEntity entity) where T : UniqueEntity, new()
        {
            if (entity == null)
            {
                return default(T);
            }

            // A blank or whitespace erid gives Guid.Empty. Any other erid must parse as a Guid, or
            // Guid.Parse throws FormatException.
            var uniqueEntity = new T
            {
                Id = !string.IsNullOrWhiteSpace(entity.erid) ? Guid.Parse(entity.erid) : Guid.Empty,
                Name = entity.name,
                LastModified = UnixTimeConverter.Convert(entity.last_modified_time),
                SourceNode = entity.last_modified_source_node_erid
            };

            return uniqueEntity;
        }
    }
}
