/*
 * Turns a curve's point geometries into a point shape layer in arc degrees, one single-point shape
 * per record, with a slope attached to each record through the curve's Slope field. Records for
 * real points hold offsets from the curve's A point. Separator records with fixed coordinates and
 * slope 999.9 mark the start, the gaps between geometries and any skipped shape ids.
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
    public class ABCurveShapeLayerMapper : IABCurveShapeLayerMapper
    {
        private readonly UnitOfMeasure _arcDegreeUom;

        private const double EndSlope = 999.9;

        public ABCurveShapeLayerMapper()
        {
            _arcDegreeUom = UnitSystemManager.Instance.UnitOfMeasures["arcdeg"];
        }

        /// <summary>
        /// Trace for geometries with ids 0 and 1, two points each: (0,0), p, p, (0,0),
        /// (-999.9,-999.9), (0,0), p, p, with no separator after the last geometry. An empty list
        /// yields only the leading (0,0).
        /// </summary>
        public ISpatialShapeLayer Map(IList<Geometry> cdfCurve, IABCurve curve)
        {
            var shapeLayer = new DefPointShapeLayer(_arcDegreeUom, _arcDegreeUom);
            // The slope column must exist before any record is added, because every Add method
            // writes through curve.Slope.
            curve.Slope = shapeLayer.AddSpatialValueDouble();
            AddEndPoint(shapeLayer, curve);

            int shapeIndex = 0;
            // Geometries are sorted by shape id with nulls first, and a null id counts as 0 in the
            // gap loop. Each id above the running index adds one pair of separator records, so ids
            // 0 then 2 add two pairs.
            List<Geometry> orderedGeometries = cdfCurve.OrderBy(c => c.Shape.Id).ToList();
            foreach (Geometry geometry in orderedGeometries)
            {
                // A shape that is not a MultiPoint throws InvalidCastException here.
                var multiPoint = (MultiPoint) geometry.Shape;
                while (multiPoint.Id.GetValueOrDefault(0) > shapeIndex)
                {
                    AddShapeEndPoint(shapeLayer, curve);
                    AddEndPoint(shapeLayer, curve);
                    shapeIndex++;
                }

                foreach (Point point in multiPoint.Points)
                {
                    AddPoint(point, shapeLayer, curve);
                }

                if (!IsLastSegment(geometry, orderedGeometries))
                {
                    AddEndPoint(shapeLayer, curve);
                }
            }
            return shapeLayer;
        }

        private bool IsLastSegment(Geometry geometry, IList<Geometry> geometries)
        {
            // The geometry is compared with the last element of the ordered list, not the unsorted
            // input.
            return geometries.Last() == geometry;
        }

        private void AddPoint(Point cdfPoint, ISpatialShapeLayer shapeLayer, IABCurve curve)
        {
            var spatialPoint = shapeLayer.NewShape().NewPart().NewPoint();
            double longitudeOffset = CalculateLongitudeOffset(curve, cdfPoint);
            double latitudeOffset = CalculateLatitudeOffset(curve, cdfPoint);
            spatialPoint.SetXY(longitudeOffset, latitudeOffset);
            // The slope is written after the shape is added, so it applies to this record, and a
            // missing slope becomes 1.
            curve.Slope.Value = cdfPoint.Slope.GetValueOrDefault(1);
        }

        private void AddEndPoint(ISpatialShapeLayer shapeLayer, IABCurve curve)
        {
            shapeLayer.NewShape().NewPart().NewPoint().SetXY(0, 0);
            curve.Slope.Value = EndSlope;
        }

        private void AddShapeEndPoint(ISpatialShapeLayer shapeLayer, IABCurve curve)
        {
            shapeLayer.NewShape().NewPart().NewPoint().SetXY(-999.9, -999.9);
            curve.Slope.Value = EndSlope;
        }

        private static double CalculateLatitudeOffset(IABCurve curve, Point cdfPoint)
        {
            // The offset is in the layer's arc degrees, measured against the A point's source
            // value, so a point at the A point maps to (0,0).
            return cdfPoint.Latitude - curve.APoint.Latitude.SourceValue;
        }

        private static double CalculateLongitudeOffset(IABCurve curve, Point cdfPoint)
        {
            return cdfPoint.Longitude - curve.APoint.Longitude.SourceValue;
        }
    }
}
