/*
 * Holds a box as two corner points, minimum and maximum.
 */
namespace RallaRia.CommonDataFramework.Plugins.ShapefileIO.Models
{
    public class BoundingBox
    {
        public PointModel MinPoint { get; set; }

        public PointModel MaxPoint { get; set; }
    }
}
