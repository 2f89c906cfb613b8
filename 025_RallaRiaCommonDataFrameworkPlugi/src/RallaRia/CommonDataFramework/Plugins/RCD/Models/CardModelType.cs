namespace RallaRia.CommonDataFramework.Plugins.RCD.Models
{
    /// <summary>
    /// Describes the various card model types.
    /// </summary>
    public enum CardModelType
    {
        /// <summary>
        /// Implicit values start at zero; inserting a member renumbers those after it.
        /// </summary>
        Gsd,
        Rcd,
        RcdProfile,
        RcdHashedProfile,
        RcdHybridHashedProfile
    }
}
