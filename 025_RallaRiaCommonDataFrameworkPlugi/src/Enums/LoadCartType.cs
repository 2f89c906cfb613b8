namespace RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Enums
{
    /// <summary>
    /// Represents a type of load cart.
    /// </summary>
    public enum LoadCartType
    {
        /// <summary>
        /// Represents a truck as the load cart.
        /// </summary>
        Truck,

        /// <summary>
        /// Represents a grain cart as the load cart.
        /// </summary>
        GrainCart,

        /// <summary>
        /// Represents a boll buggy as the load cart.
        /// </summary>
        BollBuggy,

        // Values that 026 (MasterSetup) names.
        Trailer,
        ConverterUnit,
        Wagon
    }
}
