/*
 * Byte offset of the point count within a multipoint record.
 */
namespace RallaRia.CommonDataFramework.Plugins.ShapefileIO.Constants
{
    public static class MultiPointRecord
    {
        public const int NumPointsPosition = 36;
    }
}
