namespace RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD
{
    /// <summary>
    /// Represents an entity that has a name.
    /// </summary>
    public interface INamedEntity<T> : IEntity<T>
    {
        /// <summary>
        /// Represents the name of the entity.
        /// </summary>
        string Name { get; set; }
    }
}
