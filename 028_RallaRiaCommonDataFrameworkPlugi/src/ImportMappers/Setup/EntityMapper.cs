using System;
using RallaRia.CommonDataFramework.ObjectModel.Utilities;
using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD;
using RallaRia.CommonDataFramework.ObjectModel.Setup;

namespace RallaRia.CommonDataFramework.Plugins.RCDMapper.ImportMappers.Setup
{
    /// <summary>
    /// Mapper to make basic mapping of entity ID, last modified and source node easier.
    /// </summary>
    public class EntityMapper
    {
        /// <summary>
        /// Maps an <see cref="INamedStateEntity{int}"/> entity to a <see cref="DefinedEntity"/> model.
        /// </summary>
        /// <typeparam name="T">The type of entity to map to</typeparam>
        /// <param name="entity">The entity to map</param>
        /// <returns>The mapped entity</returns>
        public T Map<T>(INamedStateEntity<int> entity) where T : DefinedEntity, new()
        {
            // Each overload casts to the next simpler interface and adds one field: state adds
            // Active, named adds Name, and the base sets Id, LastModified and SourceNode.
            var mappedEntity = Map<T>((INamedEntity<int>)entity);

            mappedEntity.Active = entity.Active;

            return mappedEntity;
        }

        /// <summary>
        /// Maps an <see cref="INamedStateEntity{Guid}"/> entity to a <see cref="UniqueEntity"/> model.
        /// </summary>
        /// <typeparam name="T">The type of entity to map to</typeparam>
        /// <param name="entity">The entity to map</param>
        /// <returns>The mapped entity</returns>
        public T Map<T>(INamedStateEntity<Guid> entity) where T : UniqueEntity, new()
        {
            var mappedEntity = Map<T>((INamedEntity<Guid>)entity);

            mappedEntity.Active = entity.Active;
            
            return mappedEntity;
        }

        /// <summary>
        /// Maps an <see cref="INamedEntity{int}"/> entity to a <see cref="DefinedEntity"/> model.
        /// </summary>
        /// <typeparam name="T">The type of entity to map to</typeparam>
        /// <param name="entity">The entity to map</param>
        /// <returns>The mapped entity</returns>
        public T Map<T>(INamedEntity<int> entity) where T : DefinedEntity, new()
        {
            var mappedEntity = Map<T>((IEntity<int>)entity);

            mappedEntity.Name = entity.Name;

            return mappedEntity;
        }

        /// <summary>
        /// Maps an <see cref="INamedEntity{Guid}"/> entity to a <see cref="UniqueEntity"/> model.
        /// </summary>
        /// <typeparam name="T">The type of entity to map to</typeparam>
        /// <param name="entity">The entity to map</param>
        /// <returns>The mapped entity</returns>
        public T Map<T>(INamedEntity<Guid> entity) where T : UniqueEntity, new()
        {
            var mappedEntity = Map<T>((IEntity<Guid>) entity);

            mappedEntity.Name = entity.Name;

            return mappedEntity;
        }

        /// <summary>
        /// Maps an <see cref="IEntity{int}"/> entity to a <see cref="DefinedEntity"/> model.
        /// </summary>
        /// <typeparam name="T">The type of entity to map to</typeparam>
        /// <param name="entity">The entity to map</param>
        /// <returns>The mapped entity</returns>
        public T Map<T>(IEntity<int> entity) where T : DefinedEntity, new()
        {
            // DateTime.MinValue is read as "not set", and the current clock time is used instead.
            var lastModified = entity.LastModified != DateTime.MinValue ? entity.LastModified : Clock.Instance.CurrentTime;
            
            return new T
            {
                Id = entity.ID,
                LastModified = lastModified,
                SourceNode = entity.HostID == Guid.Empty ? null : entity.HostID.ToString(),
            };
        }

        /// <summary>
        /// Maps an <see cref="IEntity{Guid}"/> entity to a <see cref="UniqueEntity"/> model.
        /// </summary>
        /// <typeparam name="T">The type of entity to map to</typeparam>
        /// <param name="entity">The entity to map</param>
        /// <returns>The mapped entity</returns>
        public T Map<T>(IEntity<Guid> entity) where T : UniqueEntity, new()
        {
            // Same rules as the int overload: MinValue timestamps become the current time, and an
            // empty host guid gives a null SourceNode.
            return new T
            {
                Id = entity.ID,
                LastModified = entity.LastModified != DateTime.MinValue ? entity.LastModified : Clock.Instance.CurrentTime,
                SourceNode = entity.HostID == Guid.Empty ? null : entity.HostID.ToString(),
            };
        }

        /// <summary>
        /// Maps an entity into a model entity.
        /// </summary>
        /// <typeparam name="TFrom">The type of the entity to convert.</typeparam>
        /// <typeparam name="TTo">The type of the model entity.</typeparam>
        /// <param name="entity">The entity to convert.</param>
        /// <returns>A new model entity based on the provided entity.</returns>
        /// <exception cref="ArgumentNullException">If entity is null.</exception>
        public TTo Map<TFrom, TTo>(TFrom entity)
            where TFrom : IEntity<Guid>
            where TTo : Entity, new()
        {
            // Unlike the other overloads, this one checks for null and sets no Id or Name, only
            // SourceNode and LastModified.
            if (entity == null)
            {
                throw new ArgumentNullException("entity");
            }

            var lastModified = entity.LastModified != DateTime.MinValue ? entity.LastModified : Clock.Instance.CurrentTime;

            return new TTo
            {
                SourceNode = entity.HostID == Guid.Empty ? null : entity.HostID.ToString(),
                LastModified = lastModified,
            };
        }
    }
}
