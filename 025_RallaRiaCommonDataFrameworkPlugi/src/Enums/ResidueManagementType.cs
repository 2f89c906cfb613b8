using System;

namespace RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Enums
{
    /// <summary>
    /// Residue Management Type
    /// </summary>
    public enum ResidueManagementType
    {
        /// <summary>
        /// Chopped
        /// </summary>
        Chopped,
        /// <summary>
        /// Spread
        /// </summary>
        Spread,
        /// <summary>
        /// Chop and Spread
        /// </summary>
        ChopAndSpread,
        /// <summary>
        /// Windrow
        /// </summary>
        Windrow,

        // Values that 026 (MasterSetup) names.
        Mixed,
        Windowed
    }
}
