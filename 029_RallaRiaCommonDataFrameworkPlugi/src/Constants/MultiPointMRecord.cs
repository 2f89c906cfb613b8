/*
 * Byte offsets within a multipoint M record; Mmin, Mmax and Marray sit 8 bytes apart, one double
 * each.
 */
namespace RallaRia.CommonDataFramework.Plugins.ShapefileIO.Constants
{
    public class MultiPointMRecord
    {
        public const int ShapeType = 0;
        public const int BoxPosition = 4;
        public const int NumPointsPosition = 36;
        public const int PointsPosition = 40;
        public const int Mmin = 616;
        public const int Mmax = 624;
        public const int Marray = 632;
    }
}
