namespace RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD
{
    /// <summary>
    /// Represents an entity that has a name and can be enagled or disabled.
    /// </summary>
    public interface INamedStateEntity<T> : INamedEntity<T>
    {
        /// <summary>
        /// Indicates if the named entity is active.
        /// </summary>
        bool Active { get; set; }
    }
}
