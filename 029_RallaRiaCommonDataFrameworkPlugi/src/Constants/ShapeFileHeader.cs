/*
 * Byte offsets into the 100-byte main header of an ESRI shapefile, used to read or write its file
 * length, shape type and extent.
 */
namespace RallaRia.CommonDataFramework.Plugins.ShapefileIO.Constants
{
    public static class ShapeFileHeader
    {
        public const int Length = 100;
        public const int FileLength = 24;
        public const int ShapeType = 32;
        public const int BoundingBoxXmin = 36;
        public const int BoundingBoxYmin = 44;
        public const int BoundingBoxXmax = 52;
        public const int BoundingBoxYmax = 60;
    }
}
