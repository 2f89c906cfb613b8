namespace RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Enums
{
    /// <summary>
    /// Tillage Practice
    /// </summary>
    public enum TillagePractice
    {
        /// <summary>
        /// No Till
        /// </summary>
        NoTill = 0,
        /// <summary>
        /// Strip
        /// </summary>
        Strip = 1,
        /// <summary>
        /// Ridge
        /// </summary>
        Ridge = 2,
        /// <summary>
        /// Mulch
        /// </summary>
        Mulch = 3,
        /// <summary>
        /// Reduced
        /// </summary>
        Reduced = 4,
        /// <summary>
        /// Conventional
        /// </summary>
        Conventional = 5,

        // Values that 026 (MasterSetup) names.
        HallrideJrapOrJpap,
        HallrideSandpaper,
        HallrideCrimpRodor,
        Hallough
    }
}
