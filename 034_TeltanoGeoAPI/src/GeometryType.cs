namespace Teltano.GeoAPI
{
    /// <summary>
    /// Geometry of a feature or featureset. Callers spell the values several ways; the spellings of one
    /// geometry are the same value.
    /// </summary>
    public enum GeometryType
    {
        Unspecified = 0,
        None = Unspecified,
        Invalid = Unspecified,
        Point = 1,
        POINT = Point,
        PointM = Point,
        Line = 2,
        LINE = Line,
        LineString = Line,
        Linestring = Line,
        LINESTRING = Line,
        POLYLINE = Line,
        Polygon = 3,
        POLYGON = Polygon,
        Area = Polygon,
        MultiPolygon = 4,
        MULTIPOLYGON = MultiPolygon
    }
}
