using System;

namespace RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD
{
    /// <summary>
    /// Defines an abstract construct that represents an object.
    /// </summary>
    /// <typeparam name="T">The type of the entity.</typeparam>
    public interface IEntity<T>
    {
        /// <summary>
        /// The ID of the entity (Unique)
        /// </summary>
        T ID { get; set; }

        /// <summary>
        /// The Host ID of the entity.
        /// </summary>
        Guid HostID { get; set; }

        /// <summary>
        /// Date and Time for when the entity was last modified.
        /// </summary>
        DateTime LastModified { get; set; }
    }
}
