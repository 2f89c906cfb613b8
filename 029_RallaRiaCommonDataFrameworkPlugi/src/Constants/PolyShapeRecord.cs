/*
 * Byte offsets in a multi-part record, matching PolygonShapeConverter's layout: box, part count,
 * point count, then part indices.
 */
namespace RallaRia.CommonDataFramework.Plugins.ShapefileIO.Constants
{
    public static class PolyShapeRecord
    {
        public const int BoxPosition = 4;
        public const int NumPartsPosition = 36;
        public const int PartsPosition = 44;
        public const int NumPointsPosition = 40;
    }
}
