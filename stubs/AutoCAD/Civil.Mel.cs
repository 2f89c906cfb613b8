// Stand-in for the Civil 3D API (Autodesk.Civil.*), for 040 (MELROVAN): a TIN surface's 2D area, random vertex
// samples inside polylines, volumes inside a polygon against a datum, elevations sampled along a curve or a segment
// (at each crossing of a triangle edge), the triangle and the downhill direction at a point, slope-arrow ranges
// (settings only), and watersheds: each vertex drains to its lowest lower neighbour; a vertex with none is a low
// point (on the border: water leaves the surface; inside: a depression), and each triangle belongs to the low point
// its lowest vertex drains to. A depression drains into the area across its lowest rim edge.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using NetTopologySuite.Geometries;
using AcColor = Autodesk.AutoCAD.Colors.Color;

namespace Autodesk.Civil
{
    public enum WatershedType { BoundaryPoint = 0, BoundarySegment = 1, Depression = 2, Flat = 3, MultiDrain = 4, MultiDrainNotch = 5 }
}

namespace Autodesk.Civil.DatabaseServices
{
    public class SurfaceAnalysisSlopeArrowData
    {
        public SurfaceAnalysisSlopeArrowData(double minimumSlope, double maximumSlope, AcColor scheme) { MinimumSlope = minimumSlope; MaximumSlope = maximumSlope; Scheme = scheme; }
        public double MinimumSlope { get; set; }
        public double MaximumSlope { get; set; }
        public AcColor Scheme { get; set; }
    }

    public class SurfaceAnalysisWatershedData
    {
        public int AreaID { get; internal set; }
        public WatershedType Type { get; internal set; }
        public int[] DrainsInto { get; internal set; } = new int[0];
        public string Description { get; set; } = "";
        public bool Visible { get; set; } = true;
        public AcColor AreaColor { get; set; } = AcColor.FromColorIndex(Autodesk.AutoCAD.Colors.ColorMethod.ByAci, 7);
        public string AreaHatchPatternName { get; set; } = "";
    }

    public class SurfaceAnalysisWatershedDataCollection : ReadOnlyCollection<SurfaceAnalysisWatershedData>
    {
        internal SurfaceAnalysisWatershedDataCollection(List<SurfaceAnalysisWatershedData> items) : base(items) { }
    }

    public class SurfaceVolumeInfo
    {
        public double Cut { get; internal set; }
        public double Fill { get; internal set; }
        public double Net => Cut - Fill;
    }

    public partial class SurfaceAnalysis
    {
        public SurfaceAnalysisSlopeArrowData[] GetSlopeArrowData() => s.slopeArrows;
        public void SetSlopeArrowData(SurfaceAnalysisSlopeArrowData[] data) { s.Track(); s.slopeArrows = data; }
        /// <summary>The surface's watershed areas, with the display settings last set for each area id.</summary>
        public SurfaceAnalysisWatershedDataCollection GetWatershedData() =>
            new SurfaceAnalysisWatershedDataCollection(s.Watersheds().Select(w =>
            {
                var d = new SurfaceAnalysisWatershedData { AreaID = w.Id, Type = w.Type, DrainsInto = w.DrainsInto };
                if (s.watershedSettings.TryGetValue(w.Id, out var set))
                { d.Description = set.Description; d.Visible = set.Visible; d.AreaColor = set.AreaColor; d.AreaHatchPatternName = set.AreaHatchPatternName; }
                return d;
            }).ToList());
        public void SetWatershedData(SurfaceAnalysisWatershedDataCollection data)
        {
            s.Track();
            s.watershedSettings = data.ToDictionary(d => d.AreaID);
        }
    }

    public partial class TinSurface
    {
        internal SurfaceAnalysisSlopeArrowData[] slopeArrows = new SurfaceAnalysisSlopeArrowData[0];
        internal Dictionary<int, SurfaceAnalysisWatershedData> watershedSettings = new Dictionary<int, SurfaceAnalysisWatershedData>();

        /// <summary>The 2D area of the triangles.</summary>
        public double Area => Tin.Tris.Sum(t => t.Area2d);

        /// <summary>At most <paramref name="number"/> vertices, drawn at random, of those inside the closed polylines.</summary>
        public TinSurfaceVertex[] GetVerticesInsidePolylinesRandom(ObjectIdCollection polylineIds, int number)
        {
            var all = GetVerticesInsidePolylines(polylineIds).ToList();
            var random = new Random();
            return all.OrderBy(v => random.Next()).Take(number).ToArray();
        }

        public SurfaceVolumeInfo GetBoundedVolumes(Point3dCollection polygon) => GetBoundedVolumes(polygon, 0);
        /// <summary>Volumes between the surface and the datum inside the polygon: cut where the surface is above, fill below.</summary>
        public SurfaceVolumeInfo GetBoundedVolumes(Point3dCollection polygon, double datumElevation)
        {
            var f = new GeometryFactory();
            var ring = polygon.Cast<Point3d>().Select(p => new Coordinate(p.X, p.Y)).ToList();
            if (!ring[0].Equals2D(ring[ring.Count - 1])) ring.Add(ring[0]);
            var bound = f.CreatePolygon(ring.ToArray());
            var info = new SurfaceVolumeInfo();
            foreach (var t in Tin.Tris)
            {
                var piece = bound.Intersection(f.CreatePolygon(new[] { C(t.A), C(t.B), C(t.C), C(t.A) }));
                if (piece.IsEmpty) continue;
                // Where the plane crosses the datum, the part above it is the half-plane on the uphill side of that line.
                var (gx, gy) = t.Gradient();
                double g = Math.Sqrt(gx * gx + gy * gy);
                Geometry above = piece, below = null;
                if (g > 1e-12)
                {
                    double x0 = t.A.X + (datumElevation - t.A.Z) * gx / (g * g), y0 = t.A.Y + (datumElevation - t.A.Z) * gy / (g * g);
                    double ux = gx / g, uy = gy / g, r = 2 * (piece.Length + Math.Abs(x0 - t.A.X) + Math.Abs(y0 - t.A.Y)) + 1;
                    var half = f.CreatePolygon(new[] { new Coordinate(x0 - uy * r, y0 + ux * r), new Coordinate(x0 + uy * r, y0 - ux * r),
                        new Coordinate(x0 + uy * r + ux * r, y0 - ux * r + uy * r), new Coordinate(x0 - uy * r + ux * r, y0 + ux * r + uy * r), new Coordinate(x0 - uy * r, y0 + ux * r) });
                    above = piece.Intersection(half); below = piece.Difference(half);
                }
                double Volume(Geometry part) => part == null || part.IsEmpty ? 0 : part.Area * (t.Z(part.Centroid.X, part.Centroid.Y) - datumElevation);
                double va = Volume(above), vb = Volume(below);
                foreach (var v in new[] { va, vb }) { if (v > 0) info.Cut += v; else info.Fill -= v; }
            }
            return info;
        }
        static Coordinate C(Point3d p) => new Coordinate(p.X, p.Y);

        public TinSurfaceTriangle FindTriangleAtXY(double x, double y) =>
            new TinSurfaceTriangle(Tin.Find(x, y) ?? throw new ArgumentException("The point is not on the surface."));

        /// <summary>The downhill direction of the surface at the point, in radians from the X axis (0 to 2π).</summary>
        public double FindDirectionAtXY(double x, double y)
        {
            var (gx, gy) = (Tin.Find(x, y) ?? throw new ArgumentException("The point is not on the surface.")).Gradient();
            double a = Math.Atan2(-gy, -gx);
            return a < 0 ? a + 2 * Math.PI : a;
        }

        /// <summary>The curve's points on the surface, with each crossing of a triangle edge, at the surface's elevation.</summary>
        public Point3dCollection SampleElevations(ObjectId curveId) => Sample(((Entity)curveId.obj).Points().ToList());
        public Point3dCollection SampleElevations(Point3d startPoint, Point3d endPoint) => Sample(new List<Point3d> { startPoint, endPoint });
        Point3dCollection Sample(List<Point3d> path)
        {
            var edges = Tin.Tris.SelectMany(t => new[] { (t.A, t.B), (t.B, t.C), (t.C, t.A) }).ToList();
            var r = new Point3dCollection();
            void Add(double x, double y)
            {
                var t = Tin.Find(x, y);
                if (t == null) return;
                var p = new Point3d(x, y, t.Z(x, y));
                if (r.Count == 0 || r[r.Count - 1].DistanceTo(p) > 1e-9) r.Add(p);
            }
            for (int i = 0; i + 1 < path.Count; i++)
            {
                Point3d a = path[i], b = path[i + 1];
                var cuts = new List<double> { 0, 1 };
                foreach (var (p, q) in edges)
                {
                    double dx = b.X - a.X, dy = b.Y - a.Y, ex = q.X - p.X, ey = q.Y - p.Y, d = dx * ey - dy * ex;
                    if (Math.Abs(d) < 1e-15) continue;
                    double s = ((p.X - a.X) * ey - (p.Y - a.Y) * ex) / d, u = ((p.X - a.X) * dy - (p.Y - a.Y) * dx) / d;
                    if (s > 0 && s < 1 && u >= 0 && u <= 1) cuts.Add(s);
                }
                foreach (var s in cuts.Distinct().OrderBy(v => v)) Add(a.X + s * (b.X - a.X), a.Y + s * (b.Y - a.Y));
            }
            return r;
        }

        internal class Watershed
        {
            public int Id; public WatershedType Type; public int[] DrainsInto = new int[0];
            public List<Tin.Tri> Tris = new List<Tin.Tri>();
        }
        /// <summary>The watershed areas, numbered from 1 in the order of their low points' elevations.</summary>
        internal List<Watershed> Watersheds()
        {
            var tris = Tin.Tris;
            var next = new Dictionary<(double, double), Point3d>();
            var neighbours = new Dictionary<(double, double), HashSet<Point3d>>();
            var edgeCount = new Dictionary<((double, double), (double, double)), int>();
            (double, double) K(Point3d p) => (p.X, p.Y);
            foreach (var t in tris)
                foreach (var (p, q) in new[] { (t.A, t.B), (t.B, t.C), (t.C, t.A) })
                {
                    foreach (var (u, w) in new[] { (p, q), (q, p) })
                    { if (!neighbours.TryGetValue(K(u), out var n)) neighbours[K(u)] = n = new HashSet<Point3d>(); n.Add(w); }
                    var key = K(p).CompareTo(K(q)) < 0 ? (K(p), K(q)) : (K(q), K(p));
                    edgeCount[key] = edgeCount.TryGetValue(key, out var c) ? c + 1 : 1;
                }
            var border = new HashSet<(double, double)>(edgeCount.Where(e => e.Value == 1).SelectMany(e => new[] { e.Key.Item1, e.Key.Item2 }));
            Point3d Sink(Point3d p)
            {
                while (true)
                {
                    var low = neighbours[K(p)].OrderBy(n => n.Z).First();
                    if (low.Z >= p.Z) return p;
                    p = low;
                }
            }
            var sinks = new Dictionary<(double, double), Watershed>();
            var areaOf = new Dictionary<(double, double), Watershed>();
            Watershed AreaOf(Point3d v)
            {
                if (areaOf.TryGetValue(K(v), out var w)) return w;
                var s = Sink(v);
                if (!sinks.TryGetValue(K(s), out w))
                    sinks[K(s)] = w = new Watershed { Type = border.Contains(K(s)) ? WatershedType.BoundaryPoint : WatershedType.Depression, DrainsInto = new int[0] };
                return areaOf[K(v)] = w;
            }
            foreach (var t in tris) AreaOf(new[] { t.A, t.B, t.C }.OrderBy(p => p.Z).First()).Tris.Add(t);
            var list = sinks.OrderBy(s => s.Key.Item1).ThenBy(s => s.Key.Item2).Select(s => s.Value).Where(w => w.Tris.Count > 0).ToList();
            for (int i = 0; i < list.Count; i++) list[i].Id = i + 1;
            // A depression spills over its lowest rim: the lowest edge between one of its triangles' vertices and another area's.
            foreach (var w in list.Where(w => w.Type == WatershedType.Depression))
            {
                var rim = w.Tris.SelectMany(t => new[] { t.A, t.B, t.C }).Distinct()
                    .SelectMany(v => neighbours[K(v)].Select(n => (v, n))).Where(e => AreaOf(e.n) != w && AreaOf(e.n).Id > 0)
                    .OrderBy(e => Math.Max(e.v.Z, e.n.Z)).ToList();
                if (rim.Count > 0) w.DrainsInto = new[] { AreaOf(rim[0].n).Id };
            }
            return list;
        }

        /// <summary>The outlines of the watershed areas (holes too), as closed 3D polylines added to the drawing.</summary>
        public ObjectIdCollection ExtractWatershed(SurfaceExtractionSettingsType settings)
        {
            var ids = new ObjectIdCollection();
            var f = new GeometryFactory();
            foreach (var w in Watersheds())
            {
                var union = NetTopologySuite.Operation.Union.CascadedPolygonUnion.Union(w.Tris.Select(t => (Geometry)f.CreatePolygon(new[] { C(t.A), C(t.B), C(t.C), C(t.A) })).ToList());
                for (int i = 0; i < union.NumGeometries; i++)
                {
                    var poly = (Polygon)union.GetGeometryN(i);
                    foreach (var ring in new[] { poly.ExteriorRing }.Concat(poly.InteriorRings))
                    {
                        var c = new Point3dCollection();
                        var k = ring.Coordinates;
                        for (int j = 0; j + 1 < k.Length; j++) c.Add(new Point3d(k[j].X, k[j].Y, FindElevationAtXY(k[j].X, k[j].Y)));
                        ids.Add(AddToSpace(new Polyline3d(Poly3dType.SimplePoly, c, true)));
                    }
                }
            }
            return ids;
        }
    }
}
