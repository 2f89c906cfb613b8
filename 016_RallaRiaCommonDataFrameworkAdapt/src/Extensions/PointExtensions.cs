/*
 * Converts points between the common data framework and ADAPT shapes.
 */
using AgGateway.ADAPT.ApplicationDataModel.Shapes;
using CdfPoint = RallaRia.CommonDataFramework.ObjectModel.Setup.Point;

namespace RallaRia.CommonDataFramework.AdaptMapper.Extensions
{
    public static class PointExtensions
    {
        public static Point ToAdaptPoint(this CdfPoint point)
        {
            // Longitude goes to X and Latitude goes to Y. ToCdfPoint passes X and then Y to the
            // constructor.
            return new Point { X = point.Longitude, Y = point.Latitude };
        }

        public static CdfPoint ToCdfPoint(this Point point)
        {
            return new CdfPoint(point.X, point.Y);
        }
    }
}
