namespace RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD
{
    /// <summary>
    /// Represents an entity that has a local sequence ID.
    /// </summary>
    public interface ILocalEntity
    {
        /// <summary>
        /// The sequence ID of the entity.
        /// </summary>
        int ID { get; set; }
    }
}
