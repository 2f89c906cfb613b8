/*
 * Converts ADAPT shape points into the framework's Point by copying X and Y. Null points become
 * null entries, and list order is kept.
 */
using System.Collections.Generic;
using System.Linq;
using RallaRia.CommonDataFramework.ObjectModel.Setup;

namespace RallaRia.CommonDataFramework.AdaptMapper.Import.Mappers
{
    public class PointMapper : IPointMapper
    {
        public List<Point> Map(List<AgGateway.ADAPT.ApplicationDataModel.Shapes.Point> points)
        {
            return points.Select(Map).ToList();
        }

        public Point Map(AgGateway.ADAPT.ApplicationDataModel.Shapes.Point point)
        {
            if (point == null)
            {
                return null;
            }
            return new Point(point.X, point.Y);
        }
    }
}
