/*
 * Shapefile record header size and the offset of its content length field.
 */
namespace RallaRia.CommonDataFramework.Plugins.ShapefileIO.Constants
{
    public static class ShapeRecordHeader
    {
        public const int Length = 8;
        public const int ContentLengthPosition = 4;
    }
}
