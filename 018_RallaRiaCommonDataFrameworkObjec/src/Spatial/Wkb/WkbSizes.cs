/*
 * Holds WKB byte counts, building composite sizes from the basic ones, so a WKB point takes 1 + 4
 * + 16 = 21 bytes.
 */
namespace RallaRia.CommonDataFramework.ObjectModel.Utilities.Spatial.Wkb
{
    /// <summary>
    /// Constants for Well-Known-Binary (WKB) element sizes in bytes.
    /// </summary>
    public static class WkbSizes
    {
        public const int IntSize = 4;

        public const int ByteOrderSize = 1;

        public const int GeometryTypeSize = 4;

        public const int DoubleSize = 8;

        /// <summary>
        /// Equals two DoubleSize values of 8 bytes each.
        /// </summary>
        public const int PointSize = 16;

        public const int WkbPointSize = ByteOrderSize + GeometryTypeSize + PointSize;

        public const int ShapeHeaderSize = ByteOrderSize + GeometryTypeSize;
    }
}
