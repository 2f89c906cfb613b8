namespace RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Enums
{
    /// <summary>
    /// Represents a product tank mix carrier types.
    /// </summary>
    public enum CarrierType
    {
        /// <summary>
        /// Water
        /// </summary>
        Water = 0,

        /// <summary>
        /// Dry Fertilizer
        /// </summary>
        DryFertilizer = 1,

        /// <summary>
        /// Liquid Fertilizer
        /// </summary>
        LiquidFertilizer = 2,

        /// <summary>
        /// Water and Fertilizer
        /// </summary>
        WaterAndFertilizer = 3,

        /// <summary>
        /// Values 4 to 6 continue the explicit numbering after WaterAndFertilizer; keep existing
        /// integers when adding members.
        /// </summary>
        Solution_10_34_0 = 4,

        UAN_28_0_0 = 5,

        UAN_32_0_0 = 6,

        // Values that 026 (MasterSetup) names.
        Fertilizers,
        Foam,
        Powders,
        Oil,
        Surfactant,
        Other
    }
}
