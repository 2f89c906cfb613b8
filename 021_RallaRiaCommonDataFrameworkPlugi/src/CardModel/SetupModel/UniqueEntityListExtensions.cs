using System;
using System.Collections.Generic;
using System.Linq;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.SetupModel
{
    /// <summary>
    /// Look-ups of the setup model's entity lists by id (the StringGuid, or the number of a defined entity) and by name; null when the
    /// list is missing or holds no such entity.
    /// </summary>
    public static class UniqueEntityListExtensions
    {
        public static T FindById<T>(this List<T> entities, Guid id) where T : UniqueEntity
        {
            return entities?.FirstOrDefault(x => Guid.TryParse(x?.StringGuid, out var entityId) && entityId == id);
        }

        public static T FindById<T>(this List<T> entities, long id) where T : DefinedEntity
        {
            return entities?.FirstOrDefault(x => x != null && x.Id == id);
        }

        /// <summary>Entities without a Name member (e.g. boundaries) never match.</summary>
        public static T FindByName<T>(this List<T> entities, string name) where T : class
        {
            var nameProperty = typeof(T).GetProperty("Name", typeof(string));
            return nameProperty == null ? null : entities?.FirstOrDefault(x => x != null && (string)nameProperty.GetValue(x) == name);
        }
    }
}
