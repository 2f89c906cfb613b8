namespace RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Enums
{
    /// <summary>
    /// Represents a flag type.
    /// </summary>
    public enum Flags
    {
        /// <summary>
        /// Indicates a flag represents an obsitcle.
        /// </summary>
        Rocks,

        /// <summary>
        /// Indicates a flag represents an obsitcle.
        /// </summary>
        Weeds,

        // Values that 026 (MasterSetup) names.
        University,
        Custom
    }
}
