/*
 * Turns a spatial shape layer into a list of multipoint geometries for a guidance curve. Map
 * flattens every shape into its parts' points and maps each one against a source point and the
 * slope value. It groups the points into MultiPoint shapes, which are flushed into the result
 * whenever the slope marker is hit and once more at the end. Markers are found by comparing values
 * to 999.9 or -999.9 within a tolerance of 0.5.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Spatial;
using RallaRia.CommonDataFramework.Plugins.RCD.SpatialTools.Interfaces;
using RallaRia.CommonDataFramework.Plugins.RCDMapper.Extensions;

namespace RallaRia.CommonDataFramework.Plugins.RCDMapper.ImportMappers.Spatial.Guidance
{
    public class SpatialLayerMapper : ISpatialLayerMapper
    {
        private const double EndPointSlope = 999.9;
        /// <summary>
        /// The comparison is strict. A slope of 999.5 differs by 0.4 and counts as the marker,
        /// while 999.3 differs by 0.6 and does not.
        /// </summary>
        private const double SpecialSlopeTolerance = 0.5;
        private readonly IPointMapper _pointMapper;

        public SpatialLayerMapper()
            : this(new PointMapper())
        {
        }

        public SpatialLayerMapper(IPointMapper pointMapper)
        {
            _pointMapper = pointMapper;
        }

        public List<Geometry> Map(ISpatialShapeLayer shapeLayer, ISpatialValueDouble slope, ISpatialPoint sourcePoint)
        {
            var geometries = new List<Geometry>();
            // shapeNumber becomes the Id of each newly created MultiPoint, so a shape end point
            // only affects the Ids of shapes created after it.
            var shapeNumber = 0;
            var currentShape = CreateMultiPointShape(shapeNumber);
            
            foreach (var shape in shapeLayer.GetShapes())
            {
                foreach (var point in GetAllPoints(shape))
                {
                    if (IsShapeEndPoint(point, slope))
                    {
                        shapeNumber++;
                    }

                    // This test reads only the slope, so within one call every point takes the
                    // same branch. Near 999.9, each point closes the current shape and adds
                    // nothing. Otherwise, all points join the single open shape.
                    if (IsEndPoint(slope))
                    {
                        AddShapeToLayer(currentShape, geometries);
                        currentShape = CreateMultiPointShape(shapeNumber);
                    }
                    else
                    {
                        // Each point is mapped relative to the source point, using the slope
                        // value.
                        currentShape.Points.Add(_pointMapper.Map(sourcePoint, point, slope.Value));
                    }
                }
            }
            // Flushes the last open shape. AddShapeToLayer drops empty shapes, so the returned
            // list can be empty.
            AddShapeToLayer(currentShape, geometries);
            return geometries;
        }

        private static IEnumerable<IPoint> GetAllPoints(IShape shape)
        {
            // Points from all parts are concatenated in part order, so part boundaries are not
            // kept in the output.
            return shape.GetParts().SelectMany(part => part.GetPoints());
        }

        private void AddShapeToLayer(MultiPoint currentShape, ICollection<Geometry> geometries)
        {
            if (currentShape.Points.Any())
            {
                geometries.Add(currentShape.ToGeometry());
            }
        }

        private MultiPoint CreateMultiPointShape(int shapeNumber)
        {
            var multiPoint = new MultiPoint {Id = shapeNumber, IdSpecified = true};
            multiPoint.Points = new List<Point>();

            return multiPoint;
        }

        private static bool IsEndPoint(ISpatialValueDouble slope)
        {
            return Math.Abs(EndPointSlope - slope.Value) < SpecialSlopeTolerance;
        }

        private static bool IsShapeEndPoint(IPoint point, ISpatialValueDouble slope)
        {
            // Both raw coordinates must be near -999.9 and the slope near 999.9 for the point to
            // count as a shape end.
            return Math.Abs(-EndPointSlope - point.X.SourceValue) < SpecialSlopeTolerance &&
                   Math.Abs(-EndPointSlope - point.Y.SourceValue) < SpecialSlopeTolerance &&
                   Math.Abs(EndPointSlope - slope.Value) < SpecialSlopeTolerance;
        }
    }
}
