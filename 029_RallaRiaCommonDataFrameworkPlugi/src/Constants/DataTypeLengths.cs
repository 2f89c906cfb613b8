/*
 * Byte sizes of a double, an int and a two-double point.
 */
namespace RallaRia.CommonDataFramework.Plugins.ShapefileIO.Constants
{
    public static class DataTypeLengths
    {
        public const int Double = 8;
        public const int Int = 4;
        public const int Point = 16;
    }
}
