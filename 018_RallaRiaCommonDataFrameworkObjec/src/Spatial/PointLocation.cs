namespace RallaRia.CommonDataFramework.ObjectModel.Utilities.Spatial
{
    /// <summary>
    /// Point location enums
    /// </summary>
    public enum PointLocation
    {
        /// <summary>
        /// North West
        /// </summary>
        NW,

        /// <summary>
        /// North east
        /// </summary>
        NE,

        /// <summary>
        /// South east
        /// </summary>
        SE,

        /// <summary>
        /// South West
        /// </summary>
        SW,
    }
}
