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
        RcdHybridHashedProfile,
        // The names 026 uses for these card layouts: GS2 cards (profile 2), GS3 2630 and
        // Command Center profile cards (profile 3), cooperator (hashed) cards and hybrid cards
        // (profile 4).
        Display4240 = Rcd,
        Profile2 = Rcd,
        Display2630 = RcdProfile,
        Profile3 = RcdProfile,
        Cooperator = RcdHashedProfile,
        Display4630 = RcdHybridHashedProfile,
        Profile4 = RcdHybridHashedProfile,
        // The file systems of a card, by which 026 finds a load's session file.
        Fat1,
        Fat16,
        Fat16With64BootSector,
        Fat32
    }
}
