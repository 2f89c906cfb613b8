namespace RallaRia.CommonDataFramework.Plugins.ShapefileIO.Models
{
    /// <summary>
    /// Shape type codes as stored in shapefile headers and records; the numbers follow the ESRI
    /// specification, so renumbering them would break reading and writing.
    /// </summary>
    public enum ShapeType
    {
        NullShape = 0,
        Point = 1,
        PolyLine = 3,
        Polygon = 5,
        MultiPoint = 8,
        PointZ = 11,
        PolyLineZ = 13,
        PolygonZ = 15,
        MultiPointZ = 18,
        PointM = 21,
        PolyLineM = 23,
        PolygonM = 25,
        MultiPointM = 28
    }
}
