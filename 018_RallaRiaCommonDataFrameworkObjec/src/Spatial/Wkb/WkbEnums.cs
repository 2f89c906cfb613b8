namespace RallaRia.CommonDataFramework.ObjectModel.Utilities.Spatial.Wkb
{
    /// <summary>
    /// Enum of Well-Known-Binary (WKB) geometry types
    /// </summary>
    public enum WkbGeometryType
    {
        Point = 1,
        LineString = 2,
        Polygon = 3,
        Multipoint = 4,
        MultiLineString = 5,
        GeometryCollection = 7
    }

    /// <summary>
    /// Enum for Well-Known-Binary (WKB) byte order
    /// </summary>
    public enum WkbByteOrder
    {
        /// <summary>
        /// These values match the WKB byte-order flag, so they can be cast from the header byte.
        /// </summary>
        BigEndian = 0,
        LittleEndian = 1
    }
}
