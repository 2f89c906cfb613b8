namespace RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Enums
{
    /// <summary>
    /// Represents a type of fertilizer.
    /// </summary>
    public enum FertilizerType
    {
        /// <summary>
        /// Indicates the product instance as a fertilizer.
        /// </summary>
        Fertilizer,

        /// <summary>
        /// Indicates the product instance as manure.
        /// </summary>
        Manure,

        // Values that 026 (MasterSetup) names.
        Dry,
        Liquid
    }
}
