/*
 * Copies CDF multipoint coordinates into a spatial shape, adding one part per multipoint and one
 * point per coordinate, with longitude as X and latitude as Y.
 */
using RallaRia.CommonDataFramework.Plugins.RCD.SpatialTools.Interfaces;
using System.Collections.Generic;
using Coordinates = RallaRia.CommonDataFramework.ObjectModel.Setup;

namespace RallaRia.CommonDataFramework.Plugins.RCDMapper.ExportMappers.Spatial.Boundary
{
    /// <summary>
    /// Boundary mutipoint mapper class.
    /// </summary>
    public class BoundaryMultipointMapper
    {
        /// <summary>
        /// Maps the specified multi point.
        /// </summary>
        /// <param name="multiPoints">The multi point.</param>
        /// <param name="shape">The shape.</param>
        public void Map(IEnumerable<Coordinates.MultiPoint> multiPoints, IShape shape)
        {
            // multiPoints must not be null. An empty sequence adds no parts.
            foreach (Coordinates.MultiPoint multiPoint in multiPoints)
            {
                AddPoints(shape, multiPoint);
            }
        }

        private static void AddPoints(IShape shape, Coordinates.MultiPoint multiPoint)
        {
            // A multipoint without points adds no part, so the shape can end up with fewer parts
            // than there are inputs.
            if (multiPoint.Points == null)
            {
                return;
            }

            IPart part = shape.NewPart();
            foreach (Coordinates.Point point in multiPoint.Points)
            {
                part.NewPoint().SetXY(point.Longitude, point.Latitude);
            }
        }
    }
}
