namespace RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Enums
{
    /// <summary>
    /// Represents a position.
    /// </summary>
    public enum Position
    {
        /// <summary>
        /// Represents the front position.
        /// </summary>
        Front,

        /// <summary>
        /// Represents the rear position.
        /// </summary>
        Rear,

        /// <summary>
        /// Represents the middle position.
        /// </summary>
        Middle,

        /// <summary>
        /// Represents the top position.
        /// </summary>
        Top,

        /// <summary>
        /// Represents the left position.
        /// </summary>
        Left,

        /// <summary>
        /// Represents the right position.
        /// </summary>
        Right,

        /// <summary>
        /// Represents a position that is neither specified or otherwise noted (none of the above).
        /// </summary>
        Other
    }
}
