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
        RasterGrid,

        /// <summary>The name 026 reads a raster grid under.</summary>
        Grid = RasterGrid,

        /// <summary>A polygon with elevations (a prescription's zones).</summary>
        PolygonZ,

        // The name under which 028 gives a curved track its line geometry.
        POLYLINE = Line,
        /// <summary>The name 008 gives a line (an AB curve's).</summary>
        Polyline = Line
    }
}
