/*
 * Contract for computing a heading between two points, taking either shapefile point models or the
 * object model's setup points.
 */
using Point = RallaRia.CommonDataFramework.ObjectModel.Setup.Point;

namespace RallaRia.CommonDataFramework.Plugins.ShapefileIO.Utilities
{
    public interface IHeadingCalculator
    {
        double Calculate(Models.PointModel start, Models.PointModel end);
        double Calculate(Point start, Point end);
    }
}
