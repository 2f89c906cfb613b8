/*
 * Builds a point shape layer, in arc degrees, for a curved track line. Each point is stored as an
 * offset from the line's reference point, so RefPoint must already be set on the line. Map first
 * attaches a double spatial value to the line as Slope. It then writes two origin points, then
 * every point of each geometry, and after each segment except the last it adds a gap point that
 * repeats that segment's final point. Every point is created before Slope.Value is assigned, so
 * each value pairs with the point just made and the call order matters. Each geometry's Shape is
 * cast to MultiPoint, so any other shape type throws.
 */
using System.Collections.Generic;
using System.Linq;
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Spatial;
using RallaRia.CommonDataFramework.Plugins.RCD.SpatialTools;
using RallaRia.CommonDataFramework.Plugins.RCD.SpatialTools.Interfaces;
using RallaRia.Representation.UnitSystem;

namespace RallaRia.CommonDataFramework.Plugins.RCDMapper.ExportMappers.Spatial.Guidance
{
    public class CurvedTrackLineShapeLayerMapperBase : ICurvedTrackLineShapeLayerMapper
    {
        private readonly UnitOfMeasure _arcDegreeUom;
        /// <summary>
        /// These constants are written as marker slopes. EndSlope goes on the first origin point
        /// and on every gap point; StartSlope goes on the second origin point and on points whose
        /// slope is null.
        /// </summary>
        private const double EndSlope = 999.9;
        private const double StartSlope = 1;

        public CurvedTrackLineShapeLayerMapperBase()
        {
            _arcDegreeUom = UnitSystemManager.Instance.UnitOfMeasures["arcdeg"];
        }

        public ISpatialShapeLayer Map(IList<Geometry> geometryCollection, ICurvedTrackLine curvedTrackLine)
        {
            var shapeLayer = new DefPointShapeLayer(_arcDegreeUom, _arcDegreeUom);
            // Slope must exist before AddInitialPoints runs, because that method assigns
            // Slope.Value.
            curvedTrackLine.Slope = shapeLayer.AddSpatialValueDouble();

            AddInitialPoints(shapeLayer, curvedTrackLine);

            // An empty collection skips this loop, so the layer holds only the two origin points
            // and Last is never called.
            foreach (var geometry in geometryCollection)
            {
                foreach (var point in ((MultiPoint)geometry.Shape).Points)
                {
                    AddPoint(point, shapeLayer, curvedTrackLine);
                }

                // The check compares with == against the list's final element, so any geometry
                // equal to that element also counts as last and gets no gap point.
                if (!IsLastSegment(geometry, geometryCollection))
                {
                    // A non-last segment with no points makes Last throw
                    // InvalidOperationException.
                    AddGapPoint(shapeLayer, curvedTrackLine, ((MultiPoint)geometry.Shape).Points.Last());
                }
            }

            return shapeLayer;
        }

        private static void AddInitialPoints(ISpatialShapeLayer shapeLayer, ICurvedTrackLine curvedTrackLine)
        {
            shapeLayer.NewShape().NewPart().NewPoint().SetXY(0, 0);
            curvedTrackLine.Slope.Value = EndSlope;

            shapeLayer.NewShape().NewPart().NewPoint().SetXY(0, 0);
            curvedTrackLine.Slope.Value = StartSlope;
        }

        private static bool IsLastSegment(Geometry geometry, IList<Geometry> geometries)
        {
            return geometries.Last() == geometry;
        }

        private void AddPoint(Point cdfPoint, ISpatialShapeLayer shapeLayer, ICurvedTrackLine curvedTrackLine)
        {
            var eicPoint = shapeLayer.NewShape().NewPart().NewPoint();

            var x = CalculateLongitudeOffset(curvedTrackLine, cdfPoint);
            var y = CalculateLatitudeOffset(curvedTrackLine, cdfPoint);

            eicPoint.SetXY(x, y);

            curvedTrackLine.Slope.Value = cdfPoint.Slope == null ? StartSlope : (double)cdfPoint.Slope;
        }

        /// <summary>
        /// Public and virtual so a subclass can change how segments are separated.
        /// </summary>
        public virtual void AddGapPoint(ISpatialShapeLayer shapeLayer, ICurvedTrackLine curvedTrackLine, Point last)
        {
            var eicPoint = shapeLayer.NewShape().NewPart().NewPoint();

            var x = CalculateLongitudeOffset(curvedTrackLine, last);
            var y = CalculateLatitudeOffset(curvedTrackLine, last);

            eicPoint.SetXY(x, y);

            curvedTrackLine.Slope.Value = EndSlope;
        }

        /// <summary>
        /// Subtracts the reference latitude's source value directly. For example, a point at
        /// 52.0010 with a reference of 52.0000 gives a y of 0.0010.
        /// </summary>
        private static double CalculateLatitudeOffset(ICurvedTrackLine curvedTrackLine, Point cdfPoint)
        {
            return cdfPoint.Latitude - curvedTrackLine.RefPoint.Latitude.SourceValue;
        }

        private static double CalculateLongitudeOffset(ICurvedTrackLine curvedTrackLine, Point cdfPoint)
        {
            return cdfPoint.Longitude - curvedTrackLine.RefPoint.Longitude.SourceValue;
        }
    }
}
