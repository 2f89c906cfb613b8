namespace RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Enums
{
    /// <summary>
    /// TransportProductClass
    /// </summary>
    public enum TransportProductClass
    {
        /// <summary>
        /// Application
        /// </summary>
        Application = 0,
        /// <summary>
        /// Harvest
        /// </summary>
        Harvest = 1,
        /// <summary>
        /// Other
        /// </summary>
        Other = 2,
        /// <summary>
        /// Seeding
        /// </summary>
        Seeding = 3
    }
}
