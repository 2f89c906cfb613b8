/*
 * Reduces ADAPT shapes to a minimum bounding rectangle given as latitude and longitude values in
 * arc degrees. The polygon, line-string and multipolygon overloads each flatten their input into
 * one list of points and pass it to GetMbrFromPoints. That method takes the extreme Y values as
 * north and south and the extreme X values as east and west. The bounding-box overload copies its
 * four bounds directly, and every overload returns null on null input.
 */
using System.Collections.Generic;
using System.Linq;
using AgGateway.ADAPT.ApplicationDataModel.Shapes;
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using RallaRia.Representation.RepresentationSystem;
using RallaRia.Representation.UnitSystem;
using Point = AgGateway.ADAPT.ApplicationDataModel.Shapes.Point;
using Polygon = AgGateway.ADAPT.ApplicationDataModel.Shapes.Polygon;
using MultiPolygon = AgGateway.ADAPT.ApplicationDataModel.Shapes.MultiPolygon;

namespace RallaRia.CommonDataFramework.AdaptMapper.Import.Mappers
{
    public class MbrMapper : IMbrMapper
    {
        /// <summary>
        /// Only the exterior ring is read, since interior rings lie inside it and cannot widen the
        /// rectangle.
        /// </summary>
        public MBR Map(Polygon polygon)
        {
            if (polygon?.ExteriorRing?.Points == null)
            {
                return null;
            }
            return GetMbrFromPoints(polygon.ExteriorRing.Points.ToList());
        }

        public MBR Map(List<LineString> lineStrings)
        {
            if (lineStrings == null)
            {
                return null;
            }
            // Line strings whose Points is null are skipped and the points of the rest are pooled,
            // so an empty list, or one whose point sets are all null, yields null from
            // GetMbrFromPoints.
            return GetMbrFromPoints(lineStrings.Where(s => s.Points != null).SelectMany(s => s.Points).ToList());
        }

        public MBR Map(MultiPolygon multiPolygon)
        {
            if (multiPolygon?.Polygons == null)
            {
                return null;
            }
            // Every polygon contributes its exterior ring, so the rectangle covers them all.
            return GetMbrFromPoints(multiPolygon.Polygons.Where(p => p?.ExteriorRing?.Points != null).SelectMany(p => p.ExteriorRing.Points).ToList());
        }

        public MBR Map(BoundingBox boundingBox)
        {
            if (boundingBox == null)
            {
                return null;
            }
            return new MBR
            {
                North = new VariableNumber(RepresentationInstanceList.vrLatitude, UnitSystemManager.Instance.UnitOfMeasures["arcdeg"], boundingBox.MaxY.Value.Value),
                South = new VariableNumber(RepresentationInstanceList.vrLatitude, UnitSystemManager.Instance.UnitOfMeasures["arcdeg"], boundingBox.MinY.Value.Value),
                West = new VariableNumber(RepresentationInstanceList.vrLongitude, UnitSystemManager.Instance.UnitOfMeasures["arcdeg"], boundingBox.MinX.Value.Value),
                East = new VariableNumber(RepresentationInstanceList.vrLongitude, UnitSystemManager.Instance.UnitOfMeasures["arcdeg"], boundingBox.MaxX.Value.Value)
            };
        }

        /// <summary>
        /// Y becomes latitude and X longitude, so points (1,5) and (3,2) give North 5, South 2,
        /// East 3 and West 1. Both lists hold one entry per point, so the emptiness check returns
        /// null exactly when there are no points.
        /// </summary>
        private static MBR GetMbrFromPoints(List<Point> points)
        {
            var xValues = points.Select(x => x.X).ToList();
            var yValues = points.Select(x => x.Y).ToList();
            if (!xValues.Any() && !yValues.Any())
            {
                return null;
            }
            return new MBR
            {
                North = new VariableNumber(RepresentationInstanceList.vrLatitude, UnitSystemManager.Instance.UnitOfMeasures["arcdeg"], yValues.Max()),
                South = new VariableNumber(RepresentationInstanceList.vrLatitude, UnitSystemManager.Instance.UnitOfMeasures["arcdeg"], yValues.Min()),
                East = new VariableNumber(RepresentationInstanceList.vrLongitude, UnitSystemManager.Instance.UnitOfMeasures["arcdeg"], xValues.Max()),
                West = new VariableNumber(RepresentationInstanceList.vrLongitude, UnitSystemManager.Instance.UnitOfMeasures["arcdeg"], xValues.Min())
            };
        }
    }
}
