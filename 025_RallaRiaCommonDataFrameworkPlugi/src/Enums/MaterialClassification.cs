namespace RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Enums
{
    /// <summary>
    /// Represents a `Material Classification` type.
    /// </summary>
    public enum MaterialClassification
    {
        /// <summary>
        /// No `Material Classification` name.
        /// </summary>
        None,

        /// <summary>
        /// Represents a `material classification` name of dry.
        /// </summary>
        Dry,

        /// <summary>
        /// Represents a `material classification` name of gas.
        /// </summary>
        Gas,

        /// <summary>
        /// Represents a `material classification` name of liquid.
        /// </summary>
        Liquid,
        Unknown,
        NotApplicable,
        DryMaterial = Dry,

        // The classifications 028 maps besides.
        Seed,
        Fertilizer,
        Chemical,
        Other
    }
}
