/*
 * Converts CDF points into ADAPT shape points, putting longitude in X and latitude in Y.
 */
using System.Collections.Generic;
using System.Linq;
using AgGateway.ADAPT.ApplicationDataModel.Shapes;
using CdfPoint = RallaRia.CommonDataFramework.ObjectModel.Setup.Point;

namespace RallaRia.CommonDataFramework.AdaptMapper.Export.Mappers
{
    public class PointMapper : IPointMapper
    {
        public List<Point> Map(List<CdfPoint> cdfPoints)
        {
            // Each element is mapped one by one, so the result has the same length and order as
            // the input. Null entries become null elements.
            return cdfPoints.Select(Map).ToList();
        }

        public Point Map(CdfPoint cdfPoint)
        {
            if (cdfPoint == null)
            {
                return null;
            }

            return new Point
                   {
                       X = cdfPoint.Longitude,
                       Y = cdfPoint.Latitude,
                   };
        }
    }
}
