namespace RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Enums
{
    /// <summary>
    /// Represents a flag type.
    /// </summary>
    public enum FlagType
    {
        /// <summary>
        /// Represents a point flag.
        /// </summary>
        Point,

        /// <summary>
        /// Represents a line flag.
        /// </summary>
        Line,

        /// <summary>
        /// Represents a area flag.
        /// </summary>
        Area,

        // The flag kinds 028 maps besides.
        NotApplicable,
        Flag,
        FlagPoint,
        FlagLine,
        FlagSwath,
        AB,
        Trap,
        // The names under which 008 and 014 read the same values.
        Simple = Point,
        AB_POINT = Point,
        AB_LINE = Line,
        AB_SWATH = Area
    }
}
