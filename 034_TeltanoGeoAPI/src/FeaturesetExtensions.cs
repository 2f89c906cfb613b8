using System;
using System.Collections.Generic;
using System.Linq;
using NetTopologySuite.Geometries;
using NetTopologySuite.Operation.Buffer;
using Teltano.FieldData;

namespace Teltano.GeoAPI
{
    /// <summary>
    /// Logged points (in their order) turned into the lines a machine drove and the area it covered.
    /// Consecutive points farther apart than distLiga (metres) start a new line. Lat/long points are
    /// measured on a local metric plane around the first point.
    /// </summary>
    public static class FeaturesetExtensions
    {
        private const double MetresPerDegree = 111320.0;

        /// <summary>The driven lines, one Line feature per run of points.</summary>
        public static Featureset Points2Line(this Featureset points, double distLiga)
        {
            var result = new Featureset(GeometryType.Line) { EPSG = points.EPSG, CoordinateType = points.CoordinateType };
            foreach (var run in Runs(points, distLiga).Where(r => r.Count > 1))
                result.Features.Add(new Line { Points = run.Select(p => p.point).ToList(), Attributes = run[0].Attributes.ToList() });
            return result;
        }

        /// <summary>The covered area: each driven line widened by width (metres), one Polygon per run.</summary>
        public static Featureset Points2Coverage(this Featureset points, double width, double distLiga)
        {
            var result = new Featureset(GeometryType.Polygon) { EPSG = points.EPSG, CoordinateType = points.CoordinateType };
            if (width <= 0) return result;
            var all = points.Features.OfType<Point>().ToList();
            if (all.Count == 0) return result;
            bool latLong = all[0].X.IsLatLong(all[0].Y);
            double lon0 = all[0].X, lat0 = all[0].Y, kx = latLong ? MetresPerDegree * Math.Cos(lat0 * Math.PI / 180) : 1, ky = latLong ? MetresPerDegree : 1;
            var factory = new GeometryFactory();
            var parameters = new BufferParameters { EndCapStyle = EndCapStyle.Flat };
            foreach (var run in Runs(points, distLiga).Where(r => r.Count > 1))
            {
                var line = factory.CreateLineString(run.Select(p => new Coordinate((p.X - lon0) * kx, (p.Y - lat0) * ky)).ToArray());
                var area = line.Buffer(width / 2, parameters);
                foreach (var polygon in Enumerable.Range(0, area.NumGeometries).Select(i => area.GetGeometryN(i)).OfType<NetTopologySuite.Geometries.Polygon>())
                {
                    List<FieldData.Point> Back(LineString ring) => ring.Coordinates.Select(c => new FieldData.Point(c.X / kx + lon0, c.Y / ky + lat0, 0)).ToList();
                    result.Features.Add(new Polygon
                    {
                        OuterRing = Back(polygon.ExteriorRing),
                        InnerRings = polygon.InteriorRings.Select(r => new Ring { Points = Back(r) }).ToList(),
                        Attributes = run[0].Attributes.ToList()
                    });
                }
            }
            return result;
        }

        /// <summary>The point features split where two consecutive points are more than distLiga metres apart.</summary>
        private static List<List<Point>> Runs(Featureset points, double distLiga)
        {
            var runs = new List<List<Point>>();
            List<Point> current = null;
            Point last = null;
            foreach (var p in points.Features.OfType<Point>())
            {
                if (last == null || Distance(last, p) > distLiga)
                    runs.Add(current = new List<Point>());
                current.Add(p);
                last = p;
            }
            return runs;
        }

        private static double Distance(Point a, Point b)
        {
            if (!a.X.IsLatLong(a.Y))
                return Math.Sqrt(Math.Pow(a.X - b.X, 2) + Math.Pow(a.Y - b.Y, 2));
            double dx = (b.X - a.X) * MetresPerDegree * Math.Cos(a.Y * Math.PI / 180), dy = (b.Y - a.Y) * MetresPerDegree;
            return Math.Sqrt(dx * dx + dy * dy);
        }

        /// <summary>Featuresets of one geometry type joined into one (per type, in order of first appearance).</summary>
        public static List<Featureset> Merge(this List<Featureset> featuresets)
        {
            return featuresets.Where(f => f != null).GroupBy(f => f.GeometryType).Select(g =>
            {
                var merged = new Featureset(g.Key) { EPSG = g.First().EPSG, CoordinateType = g.First().CoordinateType };
                foreach (var f in g) merged.Features.AddRange(f.Features);
                return merged;
            }).ToList();
        }

        /// <summary>Lat/long (EPSG 4326) coordinates reprojected to the given code (unchanged when it is 4326).</summary>
        public static List<CoordinateZ> To_4326(this List<CoordinateZ> coordinates, int epsg)
        {
            return epsg == 4326 || epsg < 1 ? coordinates : CS_Convertion.Reproject(coordinates, 4326, epsg);
        }
    }
}
