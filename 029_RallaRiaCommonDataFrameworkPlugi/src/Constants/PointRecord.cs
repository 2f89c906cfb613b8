/*
 * Byte offsets in a point record: X follows the shape type, and Y follows X's 8 bytes.
 */
namespace RallaRia.CommonDataFramework.Plugins.ShapefileIO.Constants
{
    public class PointRecord
    {
        public const int ShapeType = 0;
        public const int BoxPosition = 0;
        public const int X = 4;
        public const int Y = 12;
    }
}
