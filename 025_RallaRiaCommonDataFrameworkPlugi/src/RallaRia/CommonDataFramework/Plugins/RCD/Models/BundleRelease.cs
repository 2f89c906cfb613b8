namespace RallaRia.CommonDataFramework.Plugins.RCD.Models
{
    /// <summary>
    /// Describes the varions postings of bundle files.
    /// </summary>
    public enum BundleRelease
    {
        /// <summary>
        /// Explicit values fix each member's integer; keep them when adding members.
        /// </summary>
        SU09_2 = 0,
        SU10_1 = 1,
        SU10_2 = 2,
        SU11_1 = 3,
        SU11_2 = 4,
        SU12_1 = 5,
        SU12_2 = 6,
        SU13_1 = 7
    }
}
