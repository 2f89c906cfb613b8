namespace RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Enums
{
    /// <summary>
    /// Represents a Geometry Type (e.g. Point, Polygon, Line, RasterGrid).
    /// </summary>
    public enum GeometryType
    {
        /// <summary>
        /// Represents a Point geometry type.
        /// </summary>
        Point,

        /// <summary>
        /// Represents a Polygon geometry type.
        /// </summary>
        Polygon,

        /// <summary>
        /// Represents a Line geometry type.
        /// </summary>
        Line,

        /// <summary>
        /// Represents a RasterGrid geometry shape.
        /// </summary>
        RasterGrid
    }
}
