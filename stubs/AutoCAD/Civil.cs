// Stand-in for the Civil 3D API (Autodesk.Civil.*, assembly AeccDbMgd): TIN surfaces that triangulate for real
// (Delaunay through NetTopologySuite), with boundaries, breaklines as triangle edges, contours as added vertices, natural-neighbour
// and kriging smoothing, simplification, properties, waterdrop paths, border and grid extraction and volumes between
// two surfaces. Styles and analysis ranges are plain settings (nothing is drawn). Only the members the add-ins call.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Autodesk.Civil.DatabaseServices;
using Autodesk.Civil.DatabaseServices.Styles;
using NetTopologySuite.Geometries;
using NetTopologySuite.Triangulate;
using AcException = Autodesk.AutoCAD.Runtime.Exception;
using ErrorStatus = Autodesk.AutoCAD.Runtime.ErrorStatus;

namespace Autodesk.Civil
{
    public enum SurfaceBoundaryType { Outer = 0, Hide = 1, Show = 2, DataClip = 3 }
    public enum SurfaceExtractionSettingsType { Plan = 0, Model = 1 }
    public enum SurfacePointOutputLocationsType { RandomPoints = 0, Centroids = 1, GridBased = 2, EdgeMidPoints = 3 }
    public enum SurfaceSimplifyType { EdgeContraction = 0, PointRemoval = 1 }
    public enum WaterdropObjectType { Polyline2D = 0, Line = 1 }
    public enum ColorSchemeType { Rainbow = 0, Blue = 1, Red = 2, Green = 3 }
    /// <summary>Semivariogram models: others (any other value) are linear.</summary>
    public enum KrigingSemivariogramType { Spherical = 0, Exponential = 1, Gaussian = 2, Linear = 3, MixedLogarithmic = 4 }
}

namespace Autodesk.Civil.ApplicationServices
{
    public static class CivilApplication
    {
        static readonly Dictionary<Database, CivilDocument> docs = new Dictionary<Database, CivilDocument>();
        /// <summary>The Civil document of the working drawing.</summary>
        public static CivilDocument ActiveDocument
        {
            get
            {
                var db = HostApplicationServices.WorkingDatabase;
                if (!docs.TryGetValue(db, out var d)) docs[db] = d = new CivilDocument(db);
                return d;
            }
        }
    }

    public class CivilDocument
    {
        readonly Database db;
        internal CivilDocument(Database db) { this.db = db; Styles = new StylesRoot(db); }
        public StylesRoot Styles { get; }
        /// <summary>No corridors: this stand-in has none.</summary>
        public ICollection CorridorCollection { get; } = new ObjectIdCollection();
        /// <summary>The drawing's surfaces, in the order they were made.</summary>
        public ObjectIdCollection GetSurfaceIds() =>
            new ObjectIdCollection(db.Objects.OfType<Surface>().Where(s => !s.IsErased).OrderBy(s => s.Handle.Value).Select(s => s.ObjectId).ToArray());
    }
}

namespace Autodesk.Civil.DatabaseServices.Styles
{
    public enum SurfaceDisplayStyleType { Points, Triangles, Border, MajorContour, MinorContour, UserContours, Gridded, Directions, Elevations, Slopes, SlopeArrows, Watersheds, Boundary }
    public enum SurfaceDisplay3dType { UseSurfaceElevation = 0, FlattenToElevation = 1, ExaggerateElevation = 2 }
    public enum ContourSmoothingType { AddVertices = 0, SplineCurve = 1 }

    public class StylesRoot
    {
        internal StylesRoot(Database db) { SurfaceStyles = new StyleCollectionBase(db); }
        public StyleCollectionBase SurfaceStyles { get; }
    }

    /// <summary>Named styles; the drawing starts with "Standard".</summary>
    public class StyleCollectionBase : IEnumerable<ObjectId>
    {
        readonly Database db;
        readonly List<ObjectId> ids = new List<ObjectId>();
        internal StyleCollectionBase(Database db) { this.db = db; Add("Standard"); }
        IEnumerable<ObjectId> Live => ids.Where(i => !i.IsErased);
        public int Count => Live.Count();
        public bool Contains(string name) => Live.Any(i => ((SurfaceStyle)i.obj).Name == name);
        public ObjectId this[int index] => Live.ElementAt(index);
        public ObjectId this[string name] => Live.FirstOrDefault(i => ((SurfaceStyle)i.obj).Name == name) is var id && !id.IsNull ? id : throw new ArgumentException("No style named " + name);
        public ObjectId Add(string name)
        {
            if (Contains(name)) throw new ArgumentException("Style already exists: " + name);
            var id = db.Register(new SurfaceStyle { Name = name });
            ids.Add(id);
            return id;
        }
        public IEnumerator<ObjectId> GetEnumerator() => Live.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    public class SurfaceDisplayStyle : DisplayStyle
    {
        public bool Visible { get; set; } = true;
        public string Layer { get; set; } = "0";
    }

    /// <summary>A component of a surface style: its 3D display.</summary>
    public class SurfaceComponentStyle
    {
        public double ExaggerateElevationBy { get; set; } = 1;
        public double FlattenToElevationBy { get; set; }
        public SurfaceDisplay3dType DisplayMode { get; set; }
    }
    public class SurfaceContourStyle : SurfaceComponentStyle
    {
        public double MinorContourInterval { get; set; } = 1;
        public double MajorContourInterval { get; set; } = 5;
        public bool SmoothContours { get; set; }
        public ContourSmoothingType SmoothingType { get; set; }
        public int SmoothingFactor { get; set; } = 5;
        public ColorSchemeType MajorContourColorScheme { get; set; }
    }
    public class SurfaceBoundaryStyle : SurfaceComponentStyle
    {
        public bool DisplayExteriorBoundaries { get; set; } = true;
        public bool DisplayInteriorBoundaries { get; set; } = true;
    }
    public class SurfaceGridStyle : SurfaceComponentStyle
    {
        public double PrimaryGridInterval { get; set; } = 25;
        public double SecondaryGridInterval { get; set; } = 25;
    }
    public class SurfaceSlopeArrowStyle : SurfaceComponentStyle
    {
        public double ArrowScale { get; set; } = 1;
    }

    public class SurfaceStyle : DBObject
    {
        readonly Dictionary<SurfaceDisplayStyleType, SurfaceDisplayStyle> plan = new Dictionary<SurfaceDisplayStyleType, SurfaceDisplayStyle>();
        readonly Dictionary<SurfaceDisplayStyleType, SurfaceDisplayStyle> model = new Dictionary<SurfaceDisplayStyleType, SurfaceDisplayStyle>();
        public string Name { get; set; }
        public SurfaceDisplayStyle GetDisplayStylePlan(SurfaceDisplayStyleType type) => plan.TryGetValue(type, out var s) ? s : plan[type] = new SurfaceDisplayStyle { Visible = type == SurfaceDisplayStyleType.Border || type == SurfaceDisplayStyleType.Triangles };
        public SurfaceDisplayStyle GetDisplayStyleModel(SurfaceDisplayStyleType type) => model.TryGetValue(type, out var s) ? s : model[type] = new SurfaceDisplayStyle { Visible = type == SurfaceDisplayStyleType.Triangles };
        public SurfaceContourStyle ContourStyle { get; } = new SurfaceContourStyle();
        public SurfaceBoundaryStyle BoundaryStyle { get; } = new SurfaceBoundaryStyle();
        public SurfaceGridStyle GridStyle { get; } = new SurfaceGridStyle();
        public SurfaceSlopeArrowStyle SlopeArrowStyle { get; } = new SurfaceSlopeArrowStyle();
        public SurfaceComponentStyle TriangleStyle { get; } = new SurfaceComponentStyle();
        public SurfaceComponentStyle PointStyle { get; } = new SurfaceComponentStyle();
        public SurfaceComponentStyle DirectionStyle { get; } = new SurfaceComponentStyle();
        public SurfaceComponentStyle WatershedStyle { get; } = new SurfaceComponentStyle();
        public SurfaceComponentStyle ElevationStyle { get; } = new SurfaceComponentStyle();
        public SurfaceComponentStyle SlopeStyle { get; } = new SurfaceComponentStyle();
    }
}

namespace Autodesk.Civil.DatabaseServices
{
    using Autodesk.Civil;

    public class SurfaceGeneralProperties
    {
        public double MinimumElevation { get; internal set; }
        public double MaximumElevation { get; internal set; }
        public double MeanElevation { get; internal set; }
        public double MinimumCoordinateX { get; internal set; }
        public double MinimumCoordinateY { get; internal set; }
        public double MaximumCoordinateX { get; internal set; }
        public double MaximumCoordinateY { get; internal set; }
        public long NumberOfPoints { get; internal set; }
    }
    /// <summary>The general properties under the name newer code gives them.</summary>
    public class GeneralSurfaceProperties : SurfaceGeneralProperties { }

    /// <summary>Slopes are rises over runs (0.05 = 5 %); the mean is weighted by plan area.</summary>
    public class TerrainSurfaceProperties
    {
        public double MinimumGradeOrSlope { get; internal set; }
        public double MaximumGradeOrSlope { get; internal set; }
        public double MeanGradeOrSlope { get; internal set; }
        public double SurfaceArea2D { get; internal set; }
        public double SurfaceArea3D { get; internal set; }
    }
    public class TinSurfaceProperties { public long NumberOfTriangles { get; internal set; } }
    public class VolumeSurfaceProperties
    {
        public double AdjustedCutVolume { get; internal set; }
        public double AdjustedFillVolume { get; internal set; }
        public double AdjustedNetVolume => AdjustedFillVolume - AdjustedCutVolume;
    }

    public class SurfaceAnalysisElevationData
    {
        public SurfaceAnalysisElevationData(double minimumElevation, double maximumElevation, AutoCAD.Colors.Color scheme) { MinimumElevation = minimumElevation; MaximumElevation = maximumElevation; Scheme = scheme; }
        public double MinimumElevation { get; set; }
        public double MaximumElevation { get; set; }
        public AutoCAD.Colors.Color Scheme { get; set; }
    }
    public class SurfaceAnalysisSlopeData
    {
        public SurfaceAnalysisSlopeData(double minimumSlope, double maximumSlope, AutoCAD.Colors.Color scheme) { MinimumSlope = minimumSlope; MaximumSlope = maximumSlope; Scheme = scheme; }
        public double MinimumSlope { get; set; }
        public double MaximumSlope { get; set; }
        public AutoCAD.Colors.Color Scheme { get; set; }
    }

    /// <summary>The surface's analysis ranges and its waterdrop paths.</summary>
    public partial class SurfaceAnalysis
    {
        readonly TinSurface s;
        internal SurfaceAnalysis(TinSurface s) { this.s = s; }
        public SurfaceAnalysisElevationData[] GetElevationData() => s.elevations;
        public void SetElevationData(SurfaceAnalysisElevationData[] data) { s.Track(); s.elevations = data; }
        public SurfaceAnalysisSlopeData[] GetSlopeData() => s.slopes;
        public void SetSlopeData(SurfaceAnalysisSlopeData[] data) { s.Track(); s.slopes = data; }

        /// <summary>The path of a drop of water let fall at <paramref name="location"/>: it runs down the steepest slope of each
        /// triangle until it reaches a low point or the surface's edge. One 3D polyline, added to model space; none when the
        /// point is off the surface or on flat ground. A 2D polyline (at elevation 0) when <paramref name="type"/> asks for one.</summary>
        public ObjectIdCollection CreateWaterdrop(Point2d location, WaterdropObjectType type)
        {
            var ids = new ObjectIdCollection();
            var t = s.Tin.Find(location.X, location.Y);
            if (t == null) return ids;
            var pts = new Point3dCollection { new Point3d(location.X, location.Y, t.Z(location.X, location.Y)) };
            double step = Math.Max(s.Tin.MeanEdge / 10, 1e-6);
            for (int i = 0; i < 100000; i++)
            {
                var p = pts[pts.Count - 1];
                var (gx, gy) = t.Gradient();
                double g = Math.Sqrt(gx * gx + gy * gy);
                if (g < 1e-12) break;
                double x = p.X - gx / g * step, y = p.Y - gy / g * step;
                var next = s.Tin.Find(x, y);
                bool edge = next == null;
                if (edge)
                {
                    // The step leaves the surface: the path runs on to the edge, found by halving the step.
                    double inside = 0, outside = 1;
                    for (int k = 0; k < 60; k++) { double m = (inside + outside) / 2; if (s.Tin.Find(p.X + (x - p.X) * m, p.Y + (y - p.Y) * m) != null) inside = m; else outside = m; }
                    x = p.X + (x - p.X) * inside; y = p.Y + (y - p.Y) * inside;
                    next = s.Tin.Find(x, y) ?? t;
                }
                double z = next.Z(x, y);
                if (z >= p.Z - 1e-12) break;
                pts.Add(new Point3d(x, y, z));
                if (edge) break;
                t = next;
            }
            if (pts.Count < 2) return ids;
            Entity pl = new Polyline3d(Poly3dType.SimplePoly, pts, false);
            if (type == WaterdropObjectType.Polyline2D) pl = Polyline.From(pts.Cast<Point3d>().Select(p => new Coordinate(p.X, p.Y)), false, 0);
            ids.Add(s.AddToSpace(pl));
            return ids;
        }
    }

    public class SurfaceBoundary
    {
        internal SurfaceBoundary(Point3dCollection vertices) { Vertices = vertices; }
        public Point3dCollection Vertices { get; }
    }
    /// <summary>One AddBoundaries call: its type and the polygons it added.</summary>
    public class SurfaceOperationAddBoundary : IEnumerable<SurfaceBoundary>
    {
        internal readonly List<SurfaceBoundary> list = new List<SurfaceBoundary>();
        internal SurfaceBoundaryType type;
        public SurfaceBoundaryType BoundaryType => type;
        public int Count => list.Count;
        public SurfaceBoundary this[int index] => list[index];
        public IEnumerator<SurfaceBoundary> GetEnumerator() => list.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    public class SurfaceDefinitionBoundaries : IEnumerable<SurfaceOperationAddBoundary>
    {
        readonly TinSurface s;
        internal SurfaceDefinitionBoundaries(TinSurface s) { this.s = s; }
        public int Count => s.boundaries.Count;
        public SurfaceOperationAddBoundary this[int index] => s.boundaries[index];
        /// <summary>Adds the closed outlines of the given polylines: Outer keeps the triangles inside, Hide drops them, DataClip
        /// keeps only the points inside.</summary>
        public SurfaceOperationAddBoundary AddBoundaries(ObjectIdCollection entities, double midOrdinateDistance, SurfaceBoundaryType type, bool useNonDestructiveBreakline)
        {
            var op = new SurfaceOperationAddBoundary { type = type };
            foreach (ObjectId id in entities)
            {
                var c = new Point3dCollection();
                c.AddRange(((Entity)id.obj).Points());
                if (c.Count < 3) throw new AcException(ErrorStatus.InvalidInput);
                op.list.Add(new SurfaceBoundary(c));
            }
            s.Track();
            s.boundaries.Add(op);
            s.Invalidate();
            return op;
        }
        public void RemoveAt(int index) { s.Track(); s.boundaries.RemoveAt(index); s.Invalidate(); }
        public IEnumerator<SurfaceOperationAddBoundary> GetEnumerator() => s.boundaries.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    /// <summary>Non-destructive breaklines: their vertices, at the surface's elevation, become surface points and their
    /// segments edges of the triangulation (triangles they cross are split; the new points take the line's elevation).</summary>
    public class SurfaceDefinitionBreaklines
    {
        readonly TinSurface s;
        internal SurfaceDefinitionBreaklines(TinSurface s) { this.s = s; }
        /// <summary>
        /// midOrdinateDistance is ignored here, so arcs are not tessellated by it as they are in
        /// Civil 3D.
        /// </summary>
        public void AddNonDestructiveBreaklines(ObjectIdCollection entities, double midOrdinateDistance)
        {
            foreach (ObjectId id in entities) AddNonDestructiveBreaklines(new Point2dCollection(((Entity)id.obj).Points().Select(p => new Point2d(p.X, p.Y)).ToArray()), midOrdinateDistance);
        }
        public void AddNonDestructiveBreaklines(Point2dCollection points, double midOrdinateDistance)
        {
            var on = new Point3dCollection();
            foreach (var p in points) { var t = s.Tin.Find(p.X, p.Y); if (t != null) on.Add(new Point3d(p.X, p.Y, t.Z(p.X, p.Y))); }
            s.AddVertices(on);
            for (int i = 0; i + 1 < on.Count; i++) if (on[i].X != on[i + 1].X || on[i].Y != on[i + 1].Y) s.breaklines.Add((on[i], on[i + 1]));
            s.Invalidate();
        }
    }

    /// <summary>Contours: their vertices become surface points at the contour's elevation.</summary>
    public class SurfaceDefinitionContours
    {
        readonly TinSurface s;
        internal SurfaceDefinitionContours(TinSurface s) { this.s = s; }
        /// <summary>
        /// The weeding distance and angle, the maximum distance and the mid-ordinate distance are
        /// all ignored, so every point the entity gives is added. Civil 3D weeds and supplements
        /// these points.
        /// </summary>
        public void AddContours(ObjectIdCollection contourEntities, double weedingDistance, double weedingAngle, double maxDistance, double midOrdinateDistance)
        {
            var pts = new Point3dCollection();
            foreach (ObjectId id in contourEntities)
            {
                var e = (Entity)id.obj;
                double z = e is Polyline pl ? pl.Elevation : double.NaN;
                pts.AddRange(e.Points().Select(p => double.IsNaN(z) ? p : new Point3d(p.X, p.Y, z)));
            }
            s.AddVertices(pts);
        }
    }

    public class TinBuildOptions
    {
        public bool UseMaximumTriangleLength { get; set; }
        public double MaximumTriangleLength { get; set; }
    }

    public class SurfacePointOutputOptions
    {
        public SurfacePointOutputLocationsType OutputLocations { get; set; }
        public Point3dCollection[] OutputRegions { get; set; }
        public int RandomPointsNumber { get; set; } = 100;
        public double GridSpacingX { get; set; } = 10;
        public double GridSpacingY { get; set; } = 10;
        public double GridOrientation { get; set; }
        public IEnumerable<TinSurfaceEdge> Edges { get; set; }
    }
    public class SurfaceOperationSmooth
    {
        internal SurfaceOperationSmooth(Point3dCollection points) { OutPutPoints = points; }
        public Point3dCollection OutPutPoints { get; }
    }
    public class KrigingMethodOptions
    {
        public KrigingSemivariogramType SemivariogramModel { get; set; }
        public IEnumerable<TinSurfaceVertex> SampleVertices { get; set; }
    }
    public class SurfaceSimplifyOptions
    {
        public SurfaceSimplifyOptions(SurfaceSimplifyType type) { SimplifyType = type; }
        public SurfaceSimplifyType SimplifyType { get; }
        public double MaximumChangeInElevation { get; set; }
        public double PercentageToRemove { get; set; }
        public bool UseMaximumChangeInElevation { get; set; }
        public bool UsePercentageToRemove { get; set; }
    }

    public class TinSurfaceVertex
    {
        internal TinSurfaceVertex(Point3d p) { Location = p; }
        public Point3d Location { get; }
    }
    public class TinSurfaceEdge
    {
        internal TinSurfaceEdge(TinSurfaceVertex a, TinSurfaceVertex b, TinSurfaceTriangle t1, TinSurfaceTriangle t2) { Vertex1 = a; Vertex2 = b; Triangle1 = t1; Triangle2 = t2; }
        public TinSurfaceVertex Vertex1 { get; }
        public TinSurfaceVertex Vertex2 { get; }
        public TinSurfaceTriangle Triangle1 { get; }
        public TinSurfaceTriangle Triangle2 { get; internal set; }
    }
    public class TinSurfaceTriangle
    {
        internal readonly Tin.Tri tri;
        internal TinSurfaceTriangle(Tin.Tri t) { tri = t; Vertex1 = new TinSurfaceVertex(t.A); Vertex2 = new TinSurfaceVertex(t.B); Vertex3 = new TinSurfaceVertex(t.C); }
        public TinSurfaceVertex Vertex1 { get; }
        public TinSurfaceVertex Vertex2 { get; }
        public TinSurfaceVertex Vertex3 { get; }
        public TinSurfaceEdge Edge1 { get; internal set; }
        public TinSurfaceEdge Edge2 { get; internal set; }
        public TinSurfaceEdge Edge3 { get; internal set; }
    }
    public class TinSurfaceVertexCollection : ReadOnlyCollection<TinSurfaceVertex>
    {
        internal TinSurfaceVertexCollection(IEnumerable<TinSurfaceVertex> v) : base(v.ToList()) { }
    }
    public class TinSurfaceTriangleCollection : ReadOnlyCollection<TinSurfaceTriangle>
    {
        internal TinSurfaceTriangleCollection(List<TinSurfaceTriangle> t) : base(t) { }
    }

    /// <summary>A Delaunay triangulation of points with elevations, and a grid of buckets to find the triangle under a point.</summary>
    internal class Tin
    {
        internal class Tri
        {
            public Point3d A, B, C;
            public double Area2d => Math.Abs((B.X - A.X) * (C.Y - A.Y) - (C.X - A.X) * (B.Y - A.Y)) / 2;
            public double Area3d
            {
                get
                {
                    double ux = B.X - A.X, uy = B.Y - A.Y, uz = B.Z - A.Z, vx = C.X - A.X, vy = C.Y - A.Y, vz = C.Z - A.Z;
                    double cx = uy * vz - uz * vy, cy = uz * vx - ux * vz, cz = ux * vy - uy * vx;
                    return Math.Sqrt(cx * cx + cy * cy + cz * cz) / 2;
                }
            }
            /// <summary>dz/dx, dz/dy of the triangle's plane.</summary>
            public (double, double) Gradient()
            {
                double d = (B.X - A.X) * (C.Y - A.Y) - (C.X - A.X) * (B.Y - A.Y);
                if (Math.Abs(d) < 1e-15) return (0, 0);
                double gx = ((B.Z - A.Z) * (C.Y - A.Y) - (C.Z - A.Z) * (B.Y - A.Y)) / d;
                double gy = ((C.Z - A.Z) * (B.X - A.X) - (B.Z - A.Z) * (C.X - A.X)) / d;
                return (gx, gy);
            }
            public double Slope { get { var (gx, gy) = Gradient(); return Math.Sqrt(gx * gx + gy * gy); } }
            public double Z(double x, double y) { var (gx, gy) = Gradient(); return A.Z + gx * (x - A.X) + gy * (y - A.Y); }
            public bool Contains(double x, double y)
            {
                double e = 1e-9 * Math.Max(1, Math.Abs(x) + Math.Abs(y));
                double d1 = (B.X - A.X) * (y - A.Y) - (B.Y - A.Y) * (x - A.X);
                double d2 = (C.X - B.X) * (y - B.Y) - (C.Y - B.Y) * (x - B.X);
                double d3 = (A.X - C.X) * (y - C.Y) - (A.Y - C.Y) * (x - C.X);
                return (d1 >= -e && d2 >= -e && d3 >= -e) || (d1 <= e && d2 <= e && d3 <= e);
            }
            public Point2d Centroid => new Point2d((A.X + B.X + C.X) / 3, (A.Y + B.Y + C.Y) / 3);
            public double MaxEdge => Math.Max(Dist(A, B), Math.Max(Dist(B, C), Dist(C, A)));
            static double Dist(Point3d p, Point3d q) => Math.Sqrt((p.X - q.X) * (p.X - q.X) + (p.Y - q.Y) * (p.Y - q.Y));
        }

        public readonly List<Tri> Tris = new List<Tri>();
        readonly Dictionary<(int, int), List<Tri>> cells = new Dictionary<(int, int), List<Tri>>();
        double x0, y0, size = 1;
        public double MeanEdge;

        public Tin(IList<Point3d> points, Func<Tri, bool> keep, IList<(Point3d, Point3d)> breaklines = null)
        {
            if (points.Count < 3) return;
            var f = new GeometryFactory();
            var z = new Dictionary<(double, double), double>();
            foreach (var p in points) z[(p.X, p.Y)] = p.Z;
            var sites = points.Select(p => new CoordinateZ(p.X, p.Y, p.Z)).ToArray();
            var lines = (breaklines ?? new (Point3d, Point3d)[0]).Where(l => z.ContainsKey((l.Item1.X, l.Item1.Y)) && z.ContainsKey((l.Item2.X, l.Item2.Y))).ToList();
            Geometry g;
            if (lines.Count == 0) { var b = new DelaunayTriangulationBuilder(); b.SetSites(sites); g = b.GetTriangles(f); }
            else
            {
                var b = new ConformingDelaunayTriangulationBuilder();
                b.SetSites(f.CreateMultiPointFromCoords(sites));
                b.Constraints = f.CreateMultiLineString(lines.Select(l => f.CreateLineString(new[] { new Coordinate(l.Item1.X, l.Item1.Y), new Coordinate(l.Item2.X, l.Item2.Y) })).ToArray());
                g = b.GetTriangles(f);
            }
            // A point the breaklines added lies on one of them: it takes the line's elevation there.
            double Z(Coordinate k)
            {
                if (z.TryGetValue((k.X, k.Y), out var v)) return v;
                var (a, e) = lines.OrderBy(l => new LineSegment(l.Item1.X, l.Item1.Y, l.Item2.X, l.Item2.Y).Distance(k)).First();
                double t = new LineSegment(a.X, a.Y, e.X, e.Y).ProjectionFactor(k);
                return z[(k.X, k.Y)] = a.Z + Math.Max(0, Math.Min(1, t)) * (e.Z - a.Z);
            }
            for (int i = 0; i < g.NumGeometries; i++)
            {
                var c = g.GetGeometryN(i).Coordinates;
                Point3d P(Coordinate k) => new Point3d(k.X, k.Y, Z(k));
                var t = new Tri { A = P(c[0]), B = P(c[1]), C = P(c[2]) };
                if (t.Area2d > 0 && keep(t)) Tris.Add(t);
            }
            if (Tris.Count == 0) return;
            MeanEdge = Tris.Average(t => t.MaxEdge);
            x0 = Tris.Min(t => Math.Min(t.A.X, Math.Min(t.B.X, t.C.X)));
            y0 = Tris.Min(t => Math.Min(t.A.Y, Math.Min(t.B.Y, t.C.Y)));
            size = Math.Max(MeanEdge * 2, 1e-9);
            foreach (var t in Tris)
            {
                double ax = Math.Min(t.A.X, Math.Min(t.B.X, t.C.X)), bx = Math.Max(t.A.X, Math.Max(t.B.X, t.C.X));
                double ay = Math.Min(t.A.Y, Math.Min(t.B.Y, t.C.Y)), by = Math.Max(t.A.Y, Math.Max(t.B.Y, t.C.Y));
                for (int i = Cell(ax, x0); i <= Cell(bx, x0); i++)
                    for (int j = Cell(ay, y0); j <= Cell(by, y0); j++)
                    {
                        if (!cells.TryGetValue((i, j), out var l)) cells[(i, j)] = l = new List<Tri>();
                        l.Add(t);
                    }
            }
        }
        int Cell(double v, double origin) => (int)Math.Floor((v - origin) / size);
        public Tri Find(double x, double y) => cells.TryGetValue((Cell(x, x0), Cell(y, y0)), out var l) ? l.FirstOrDefault(t => t.Contains(x, y)) : null;
    }

    public abstract class Surface : Entity
    {
        public string Name { get; set; }
        public ObjectId StyleId { get; set; }
        public string StyleName => StyleId.obj is SurfaceStyle s ? s.Name : "";
        public abstract GeneralSurfaceProperties GetGeneralProperties();
        public abstract TerrainSurfaceProperties GetTerrainProperties();
        /// <summary>The elevation at a point; the point must be on the surface.</summary>
        public abstract double FindElevationAtXY(double x, double y);
        public virtual void Rebuild() { }
        internal new void Track() => base.Track();

        internal ObjectId AddToSpace(Entity e)
        {
            var db = Database ?? HostApplicationServices.WorkingDatabase;
            var space = (BlockTableRecord)db.CurrentSpaceId.obj;
            e.SetDatabaseDefaults(db);
            return space.AppendEntity(e);
        }
        internal static ObjectId Create(Surface s, string name, ObjectId styleId)
        {
            s.Name = name; s.StyleId = styleId;
            return s.AddToSpace(s);
        }
        public override void TransformBy(Matrix3d transform) => throw new AcException(ErrorStatus.NotApplicable);
    }

    public partial class TinSurface : Surface
    {
        internal List<Point3d> points = new List<Point3d>();
        internal List<SurfaceOperationAddBoundary> boundaries = new List<SurfaceOperationAddBoundary>();
        internal List<(Point3d, Point3d)> breaklines = new List<(Point3d, Point3d)>();
        internal SurfaceAnalysisElevationData[] elevations = new SurfaceAnalysisElevationData[0];
        internal SurfaceAnalysisSlopeData[] slopes = new SurfaceAnalysisSlopeData[0];
        Tin tin;
        public TinSurface()
        {
            Analysis = new SurfaceAnalysis(this);
            BoundariesDefinition = new SurfaceDefinitionBoundaries(this);
            BreaklinesDefinition = new SurfaceDefinitionBreaklines(this);
            ContoursDefinition = new SurfaceDefinitionContours(this);
        }
        internal override DBObject Snapshot()
        {
            var c = (TinSurface)base.Snapshot();
            c.points = new List<Point3d>(points); c.boundaries = new List<SurfaceOperationAddBoundary>(boundaries); c.breaklines = new List<(Point3d, Point3d)>(breaklines);
            return c;
        }
        public static ObjectId Create(string surfaceName, ObjectId styleId) => Create(new TinSurface(), surfaceName, styleId);

        public SurfaceAnalysis Analysis { get; }
        public SurfaceDefinitionBoundaries BoundariesDefinition { get; }
        public SurfaceDefinitionBreaklines BreaklinesDefinition { get; }
        public SurfaceDefinitionContours ContoursDefinition { get; }
        public TinBuildOptions BuildOptions { get; } = new TinBuildOptions();

        internal void Invalidate() => tin = null;
        static Polygon Poly(Point3dCollection c)
        {
            var ring = c.Select(p => new Coordinate(p.X, p.Y)).ToList();
            if (!ring[0].Equals2D(ring[ring.Count - 1])) ring.Add(ring[0]);
            return new GeometryFactory().CreatePolygon(ring.ToArray());
        }
        static bool In(IEnumerable<SurfaceOperationAddBoundary> ops, double x, double y) =>
            ops.SelectMany(o => o.list).Any(b => Poly(b.Vertices).Covers(new GeometryFactory().CreatePoint(new Coordinate(x, y))));

        /// <summary>The triangulation: points inside the data-clip boundaries, triangles inside the outer boundaries, outside the
        /// hide boundaries and no longer than the maximum triangle length.</summary>
        internal Tin Tin
        {
            get
            {
                if (tin != null) return tin;
                var clip = boundaries.Where(b => b.type == SurfaceBoundaryType.DataClip).ToList();
                var outer = boundaries.Where(b => b.type == SurfaceBoundaryType.Outer).ToList();
                // Show boundaries are stored but never read. They do not bring back the triangles
                // a hide boundary drops, as they do in Civil 3D.
                var hide = boundaries.Where(b => b.type == SurfaceBoundaryType.Hide).ToList();
                var pts = clip.Count == 0 ? points : points.Where(p => In(clip, p.X, p.Y)).ToList();
                return tin = new Tin(pts, t =>
                {
                    var c = t.Centroid;
                    if (BuildOptions.UseMaximumTriangleLength && BuildOptions.MaximumTriangleLength > 0 && t.MaxEdge > BuildOptions.MaximumTriangleLength) return false;
                    if (outer.Count > 0 && !In(outer, c.X, c.Y)) return false;
                    return hide.Count == 0 || !In(hide, c.X, c.Y);
                }, breaklines);
            }
        }
        public override void Rebuild() => Invalidate();

        /// <summary>Adds points; a point at the place of an existing one replaces it.</summary>
        public void AddVertices(Point3dCollection locations)
        {
            Track();
            foreach (var p in locations)
            {
                points.RemoveAll(q => q.X == p.X && q.Y == p.Y);
                points.Add(p);
            }
            Invalidate();
        }
        /// <summary>Adds points at the surface's elevation there; points off the surface are left out.</summary>
        public void AddVertices(Point2dCollection locations)
        {
            var c = new Point3dCollection();
            foreach (var p in locations) { var t = Tin.Find(p.X, p.Y); if (t != null) c.Add(new Point3d(p.X, p.Y, t.Z(p.X, p.Y))); }
            AddVertices(c);
        }
        public TinSurfaceVertex AddVertex(Point3d location) { AddVertices(new Point3dCollection { location }); return new TinSurfaceVertex(location); }
        public void DeleteVertices(IEnumerable<TinSurfaceVertex> vertices)
        {
            var gone = new HashSet<(double, double)>(vertices.Select(v => (v.Location.X, v.Location.Y)));
            Track();
            points.RemoveAll(p => gone.Contains((p.X, p.Y)));
            Invalidate();
        }
        public void SetVerticesElevation(IEnumerable<TinSurfaceVertex> vertices, double newElevation)
        {
            var set = new HashSet<(double, double)>(vertices.Select(v => (v.Location.X, v.Location.Y)));
            Track();
            for (int i = 0; i < points.Count; i++) if (set.Contains((points[i].X, points[i].Y))) points[i] = new Point3d(points[i].X, points[i].Y, newElevation);
            Invalidate();
        }

        IEnumerable<Point3d> Used => Tin.Tris.SelectMany(t => new[] { t.A, t.B, t.C }).Distinct();
        public TinSurfaceVertexCollection Vertices => new TinSurfaceVertexCollection(Used.Select(p => new TinSurfaceVertex(p)));
        public TinSurfaceVertex[] GetVerticesInsideBorder(Point3dCollection border)
        {
            var poly = Poly(border);
            return Used.Where(p => poly.Covers(new GeometryFactory().CreatePoint(new Coordinate(p.X, p.Y)))).Select(p => new TinSurfaceVertex(p)).ToArray();
        }
        /// <summary>The vertices inside any of the closed polylines.</summary>
        public TinSurfaceVertex[] GetVerticesInsidePolylines(ObjectIdCollection polylineIds) =>
            polylineIds.Cast<ObjectId>().SelectMany(id => { var c = new Point3dCollection(); c.AddRange(((Entity)id.obj).Points()); return GetVerticesInsideBorder(c); })
                .GroupBy(v => (v.Location.X, v.Location.Y)).Select(g => g.First()).ToArray();

        public TinSurfaceTriangleCollection Triangles
        {
            get
            {
                var tris = Tin.Tris.Select(t => new TinSurfaceTriangle(t)).ToList();
                var edges = new Dictionary<(Point3d, Point3d), TinSurfaceEdge>();
                TinSurfaceEdge E(TinSurfaceTriangle t, TinSurfaceVertex a, TinSurfaceVertex b)
                {
                    var key = a.Location.X < b.Location.X || (a.Location.X == b.Location.X && a.Location.Y < b.Location.Y) ? (a.Location, b.Location) : (b.Location, a.Location);
                    if (edges.TryGetValue(key, out var e)) { e.Triangle2 = t; return e; }
                    return edges[key] = new TinSurfaceEdge(a, b, t, null);
                }
                foreach (var t in tris) { t.Edge1 = E(t, t.Vertex1, t.Vertex2); t.Edge2 = E(t, t.Vertex2, t.Vertex3); t.Edge3 = E(t, t.Vertex3, t.Vertex1); }
                return new TinSurfaceTriangleCollection(tris);
            }
        }
        /// <summary>
        /// includeHiddenTriangles is ignored, so only the triangles the boundaries and maximum
        /// length keep are given. Civil 3D also returns the hidden ones when it is true.
        /// </summary>
        public TinSurfaceTriangleCollection GetTriangles(bool includeHiddenTriangles) => Triangles;
        public TinSurfaceProperties GetTinProperties() => new TinSurfaceProperties { NumberOfTriangles = Tin.Tris.Count };

        /// <summary>
        /// Off the surface this stub throws ArgumentException. Civil 3D throws
        /// PointNotOnEntityException, so a handler for that exception never runs here.
        /// </summary>
        public override double FindElevationAtXY(double x, double y) =>
            (Tin.Find(x, y) ?? throw new ArgumentException("The point is not on the surface.")).Z(x, y);

        public override GeneralSurfaceProperties GetGeneralProperties()
        {
            var p = Used.ToList();
            if (p.Count == 0) return new GeneralSurfaceProperties();
            return new GeneralSurfaceProperties
            {
                MinimumElevation = p.Min(q => q.Z), MaximumElevation = p.Max(q => q.Z), MeanElevation = p.Average(q => q.Z),
                MinimumCoordinateX = p.Min(q => q.X), MinimumCoordinateY = p.Min(q => q.Y), MaximumCoordinateX = p.Max(q => q.X), MaximumCoordinateY = p.Max(q => q.Y),
                NumberOfPoints = p.Count,
            };
        }
        public override TerrainSurfaceProperties GetTerrainProperties()
        {
            var t = Tin.Tris;
            if (t.Count == 0) return new TerrainSurfaceProperties();
            double a = t.Sum(x => x.Area2d);
            return new TerrainSurfaceProperties
            {
                MinimumGradeOrSlope = t.Min(x => x.Slope), MaximumGradeOrSlope = t.Max(x => x.Slope), MeanGradeOrSlope = t.Sum(x => x.Slope * x.Area2d) / a,
                SurfaceArea2D = a, SurfaceArea3D = t.Sum(x => x.Area3d),
            };
        }

        /// <summary>The outline of the triangulation: closed polylines (Plan, at elevation 0) or 3D polylines (Model), added to the drawing.</summary>
        public ObjectIdCollection ExtractBorder(SurfaceExtractionSettingsType settings)
        {
            var ids = new ObjectIdCollection();
            var f = new GeometryFactory();
            var union = NetTopologySuite.Operation.Union.CascadedPolygonUnion.Union(Tin.Tris.Select(t => (Geometry)f.CreatePolygon(new[] { new Coordinate(t.A.X, t.A.Y), new Coordinate(t.B.X, t.B.Y), new Coordinate(t.C.X, t.C.Y), new Coordinate(t.A.X, t.A.Y) })).ToList());
            if (union == null) return ids;
            for (int i = 0; i < union.NumGeometries; i++)
            {
                var ring = ((Polygon)union.GetGeometryN(i)).ExteriorRing.Coordinates;
                // A 3D polyline either way (as the callers read it): flat at 0 in plan, at the surface's elevations in model.
                var c = new Point3dCollection();
                for (int k = 0; k + 1 < ring.Length; k++) c.Add(new Point3d(ring[k].X, ring[k].Y, settings == SurfaceExtractionSettingsType.Plan ? 0 : FindElevationAtXY(ring[k].X, ring[k].Y)));
                ids.Add(AddToSpace(new Polyline3d(Poly3dType.SimplePoly, c, true)));
            }
            return ids;
        }

        /// <summary>The style's grid draped on the surface: 3D polylines along the lines x = k·primary and y = k·secondary
        /// interval, one for each stretch over the surface, sampled at a tenth of the interval.</summary>
        public ObjectIdCollection ExtractGridded(SurfaceExtractionSettingsType settings)
        {
            var ids = new ObjectIdCollection();
            var style = StyleId.obj as SurfaceStyle;
            double dx = style?.GridStyle.PrimaryGridInterval ?? 25, dy = style?.GridStyle.SecondaryGridInterval ?? 25;
            var g = GetGeneralProperties();
            void Line(Func<double, Point2d> at, double from, double to, double step)
            {
                var c = new Point3dCollection();
                void Flush() { if (c.Count > 1) ids.Add(AddToSpace(new Polyline3d(Poly3dType.SimplePoly, c, false))); c = new Point3dCollection(); }
                for (double s = from; s <= to + step / 2; s += step)
                {
                    var p = at(Math.Min(s, to)); var t = Tin.Find(p.X, p.Y);
                    if (t == null) Flush(); else c.Add(new Point3d(p.X, p.Y, settings == SurfaceExtractionSettingsType.Model ? t.Z(p.X, p.Y) : 0));
                }
                Flush();
            }
            for (double x = Math.Ceiling(g.MinimumCoordinateX / dx) * dx; x <= g.MaximumCoordinateX; x += dx) Line(s => new Point2d(x, s), g.MinimumCoordinateY, g.MaximumCoordinateY, dy / 10);
            for (double y = Math.Ceiling(g.MinimumCoordinateY / dy) * dy; y <= g.MaximumCoordinateY; y += dy) Line(s => new Point2d(s, y), g.MinimumCoordinateX, g.MaximumCoordinateX, dx / 10);
            return ids;
        }

        /// <summary>The places the options name, inside the output regions and on the surface.</summary>
        List<Point2d> OutputPoints(SurfacePointOutputOptions o)
        {
            var regions = (o.OutputRegions ?? new Point3dCollection[0]).Select(Poly).ToList();
            bool Inside(Point2d p) => (regions.Count == 0 || regions.Any(r => r.Covers(new GeometryFactory().CreatePoint(new Coordinate(p.X, p.Y))))) && Tin.Find(p.X, p.Y) != null;
            var r = new List<Point2d>();
            var env = regions.Count > 0 ? regions.Select(x => x.EnvelopeInternal).Aggregate((a, b) => { var e = new Envelope(a); e.ExpandToInclude(b); return e; }) : null;
            var gp = GetGeneralProperties();
            if (env == null) env = new Envelope(gp.MinimumCoordinateX, gp.MaximumCoordinateX, gp.MinimumCoordinateY, gp.MaximumCoordinateY);
            switch (o.OutputLocations)
            {
                case SurfacePointOutputLocationsType.RandomPoints:
                    var rnd = new Random(o.RandomPointsNumber);
                    for (int tries = 0; r.Count < o.RandomPointsNumber && tries < o.RandomPointsNumber * 100; tries++)
                    {
                        var p = new Point2d(env.MinX + rnd.NextDouble() * env.Width, env.MinY + rnd.NextDouble() * env.Height);
                        if (Inside(p)) r.Add(p);
                    }
                    break;
                case SurfacePointOutputLocationsType.Centroids: r.AddRange(Tin.Tris.Select(t => t.Centroid).Where(Inside)); break;
                case SurfacePointOutputLocationsType.GridBased:
                    double cos = Math.Cos(o.GridOrientation), sin = Math.Sin(o.GridOrientation), ext = Math.Max(env.Width, env.Height) * 1.5;
                    for (double u = -ext; u <= ext; u += o.GridSpacingX)
                        for (double v = -ext; v <= ext; v += o.GridSpacingY)
                        {
                            var p = new Point2d(env.Centre.X + u * cos - v * sin, env.Centre.Y + u * sin + v * cos);
                            if (Inside(p)) r.Add(p);
                        }
                    break;
                case SurfacePointOutputLocationsType.EdgeMidPoints:
                    r.AddRange((o.Edges ?? new TinSurfaceEdge[0]).GroupBy(e => e).Select(e => new Point2d((e.Key.Vertex1.Location.X + e.Key.Vertex2.Location.X) / 2, (e.Key.Vertex1.Location.Y + e.Key.Vertex2.Location.Y) / 2)).Distinct().Where(Inside));
                    break;
            }
            return r;
        }

        /// <summary>Natural-neighbour (Sibson) interpolation: the new point's Voronoi cell is cut from its neighbours' cells, and
        /// each neighbour weighs by the area taken from it. The points are then added to the surface.</summary>
        public SurfaceOperationSmooth SmoothSurfaceByNNI(SurfacePointOutputOptions options)
        {
            var sites = Used.ToList();
            var f = new GeometryFactory();
            var env = new Envelope(sites.Min(p => p.X), sites.Max(p => p.X), sites.Min(p => p.Y), sites.Max(p => p.Y));
            env.ExpandBy(100 * Math.Max(env.Width, env.Height));
            Dictionary<(double, double), Geometry> Cells(IEnumerable<Coordinate> c)
            {
                var vb = new VoronoiDiagramBuilder { ClipEnvelope = env };
                vb.SetSites(c.ToList());
                var d = vb.GetDiagram(f);
                var r = new Dictionary<(double, double), Geometry>();
                for (int i = 0; i < d.NumGeometries; i++) { var k = (Coordinate)d.GetGeometryN(i).UserData; r[(k.X, k.Y)] = d.GetGeometryN(i); }
                return r;
            }
            var before = Cells(sites.Select(p => new Coordinate(p.X, p.Y)));
            var result = new Point3dCollection();
            foreach (var q in OutputPoints(options))
            {
                if (before.ContainsKey((q.X, q.Y))) continue;
                var cell = Cells(sites.Select(p => new Coordinate(p.X, p.Y)).Concat(new[] { new Coordinate(q.X, q.Y) }))[(q.X, q.Y)];
                double sum = 0, wz = 0;
                foreach (var p in sites)
                {
                    var old = before[(p.X, p.Y)];
                    if (!old.EnvelopeInternal.Intersects(cell.EnvelopeInternal)) continue;
                    double a = old.Intersection(cell).Area;
                    sum += a; wz += a * p.Z;
                }
                if (sum > 0) result.Add(new Point3d(q.X, q.Y, wz / sum));
            }
            AddVertices(result);
            return new SurfaceOperationSmooth(result);
        }

        /// <summary>Ordinary kriging from the sample vertices: semivariogram sill = their variance, range = half their extent;
        /// the estimates at the output places are added to the surface.</summary>
        public SurfaceOperationSmooth SmoothSurfaceByKriging(KrigingMethodOptions krigingOptions, SurfacePointOutputOptions outputOptions)
        {
            var s = (krigingOptions.SampleVertices ?? Vertices).Select(v => v.Location).ToList();
            int n = s.Count;
            double mean = s.Average(p => p.Z), sill = Math.Max(s.Sum(p => (p.Z - mean) * (p.Z - mean)) / n, 1e-12);
            double range = Math.Max(Math.Max(s.Max(p => p.X) - s.Min(p => p.X), s.Max(p => p.Y) - s.Min(p => p.Y)) / 2, 1e-9);
            Func<double, double> gamma;
            switch (krigingOptions.SemivariogramModel)
            {
                case KrigingSemivariogramType.Spherical: gamma = h => h >= range ? sill : sill * (1.5 * h / range - 0.5 * Math.Pow(h / range, 3)); break;
                case KrigingSemivariogramType.Exponential: gamma = h => sill * (1 - Math.Exp(-3 * h / range)); break;
                case KrigingSemivariogramType.Gaussian: gamma = h => sill * (1 - Math.Exp(-3 * h * h / (range * range))); break;
                case KrigingSemivariogramType.MixedLogarithmic: gamma = h => sill * Math.Log(1 + h / range); break;
                default: gamma = h => sill * h / range; break;
            }
            double D(Point3d a, double x, double y) => Math.Sqrt((a.X - x) * (a.X - x) + (a.Y - y) * (a.Y - y));
            var m = new double[n + 1, n + 1];
            for (int i = 0; i < n; i++) { for (int j = 0; j < n; j++) m[i, j] = gamma(D(s[i], s[j].X, s[j].Y)); m[i, n] = m[n, i] = 1; }
            var lu = Lu(m, n + 1, out var perm);
            var result = new Point3dCollection();
            foreach (var q in OutputPoints(outputOptions))
            {
                var b = new double[n + 1];
                for (int i = 0; i < n; i++) b[i] = gamma(D(s[i], q.X, q.Y));
                b[n] = 1;
                var w = Solve(lu, perm, b, n + 1);
                double z = 0;
                for (int i = 0; i < n; i++) z += w[i] * s[i].Z;
                result.Add(new Point3d(q.X, q.Y, z));
            }
            AddVertices(result);
            return new SurfaceOperationSmooth(result);
        }
        static double[,] Lu(double[,] a, int n, out int[] perm)
        {
            perm = Enumerable.Range(0, n).ToArray();
            for (int k = 0; k < n; k++)
            {
                int p = k;
                for (int i = k + 1; i < n; i++) if (Math.Abs(a[i, k]) > Math.Abs(a[p, k])) p = i;
                if (Math.Abs(a[p, k]) < 1e-300) throw new AcException(ErrorStatus.InvalidInput, "Kriging: the samples give a singular system.");
                if (p != k) { for (int j = 0; j < n; j++) { var t = a[k, j]; a[k, j] = a[p, j]; a[p, j] = t; } var q = perm[k]; perm[k] = perm[p]; perm[p] = q; }
                for (int i = k + 1; i < n; i++) { a[i, k] /= a[k, k]; for (int j = k + 1; j < n; j++) a[i, j] -= a[i, k] * a[k, j]; }
            }
            return a;
        }
        static double[] Solve(double[,] lu, int[] perm, double[] b, int n)
        {
            var x = new double[n];
            for (int i = 0; i < n; i++) { x[i] = b[perm[i]]; for (int j = 0; j < i; j++) x[i] -= lu[i, j] * x[j]; }
            for (int i = n - 1; i >= 0; i--) { for (int j = i + 1; j < n; j++) x[i] -= lu[i, j] * x[j]; x[i] /= lu[i, i]; }
            return x;
        }

        /// <summary>Removes the inner vertices that matter least: those whose elevation differs least from the mean of their
        /// neighbours (the share asked for and/or those within the maximum change).</summary>
        public void SimplifySurface(SurfaceSimplifyOptions options)
        {
            var nb = new Dictionary<Point3d, HashSet<Point3d>>();
            foreach (var t in Tin.Tris)
                foreach (var (a, b) in new[] { (t.A, t.B), (t.B, t.C), (t.C, t.A), (t.B, t.A), (t.C, t.B), (t.A, t.C) })
                    (nb.TryGetValue(a, out var h) ? h : nb[a] = new HashSet<Point3d>()).Add(b);
            var hull = new GeometryFactory().CreateMultiPointFromCoords(nb.Keys.Select(p => new Coordinate(p.X, p.Y)).ToArray()).ConvexHull().Boundary;
            var inner = nb.Where(k => !hull.Covers(new GeometryFactory().CreatePoint(new Coordinate(k.Key.X, k.Key.Y))))
                .Select(k => (p: k.Key, d: Math.Abs(k.Key.Z - k.Value.Average(q => q.Z)))).OrderBy(x => x.d).ToList();
            IEnumerable<(Point3d p, double d)> gone = inner;
            if (options.UseMaximumChangeInElevation) gone = gone.Where(x => x.d <= options.MaximumChangeInElevation);
            if (options.UsePercentageToRemove) gone = gone.Take((int)Math.Round(nb.Count * Math.Min(options.PercentageToRemove, 1)));
            DeleteVertices(gone.Select(x => new TinSurfaceVertex(x.p)).ToList());
        }

        internal override IEnumerable<Point3d> Points() => points;

        /// <summary>Contours at every multiple of <paramref name="interval"/> from <paramref name="minElevation"/> to
        /// <paramref name="maxElevation"/>.</summary>
        public ObjectIdCollection ExtractContours(double minElevation, double maxElevation, double interval)
        {
            var ids = new ObjectIdCollection();
            if (interval <= 0) return ids;
            for (double z = Math.Ceiling(minElevation / interval) * interval; z <= maxElevation; z += interval)
                foreach (ObjectId id in ExtractContoursAt(z)) ids.Add(id);
            return ids;
        }

        /// <summary>As above; the smoothing is a display setting of the style here, so the contours are the same.</summary>
        public ObjectIdCollection ExtractContours(double minElevation, double maxElevation, double interval, ContourSmoothingType smoothingType, int smoothingFactor) =>
            ExtractContours(minElevation, maxElevation, interval);

        /// <summary>The contours at <paramref name="elevation"/>: the level crossed in each triangle, joined into polylines
        /// at that elevation.</summary>
        public ObjectIdCollection ExtractContoursAt(double elevation)
        {
            var ids = new ObjectIdCollection();
            double z = elevation;
            var f = new GeometryFactory();
            var merger = new NetTopologySuite.Operation.Linemerge.LineMerger();
            foreach (var t in Tin.Tris)
            {
                var cut = new List<Coordinate>();
                foreach (var (p0, q0) in new[] { (t.A, t.B), (t.B, t.C), (t.C, t.A) })
                    if ((p0.Z - z) * (q0.Z - z) < 0 || (p0.Z == z && q0.Z != z))
                    {
                        // an edge taken in one order from both its triangles, so that their pieces meet exactly
                        var (p, q) = p0.X < q0.X || p0.X == q0.X && p0.Y < q0.Y ? (p0, q0) : (q0, p0);
                        double s = (z - p.Z) / (q.Z - p.Z);
                        cut.Add(new Coordinate(p.X + s * (q.X - p.X), p.Y + s * (q.Y - p.Y)));
                    }
                var level = new[] { t.A, t.B, t.C }.Where(v => v.Z == z).ToList();
                if (level.Count == 2) cut = new[] { t.A, t.B, t.C }.Any(v => v.Z > z) ? level.Select(v => new Coordinate(v.X, v.Y)).ToList() : new List<Coordinate>(); // an edge at the level: once, from the triangle above it
                if (cut.Count == 2 && !cut[0].Equals2D(cut[1])) merger.Add(f.CreateLineString(cut.ToArray()));
            }
            foreach (LineString line in merger.GetMergedLineStrings())
            {
                var pl = new Polyline();
                var c = line.Coordinates;
                int n = line.IsClosed ? c.Length - 1 : c.Length;
                for (int k = 0; k < n; k++) pl.AddVertexAt(k, new Point2d(c[k].X, c[k].Y), 0, 0, 0);
                pl.Closed = line.IsClosed;
                pl.Elevation = z;
                ids.Add(AddToSpace(pl));
            }
            return ids;
        }
    }

    /// <summary>The difference between a comparison and a base surface, where both exist.</summary>
    public class TinVolumeSurface : Surface
    {
        ObjectId baseId, comparisonId;
        public static ObjectId Create(string surfaceName, ObjectId baseSurfaceId, ObjectId comparisonSurfaceId, ObjectId styleId) =>
            Create(new TinVolumeSurface { baseId = baseSurfaceId, comparisonId = comparisonSurfaceId }, surfaceName, styleId);
        public static ObjectId Create(string surfaceName, ObjectId baseSurfaceId, ObjectId comparisonSurfaceId) =>
            Create(surfaceName, baseSurfaceId, comparisonSurfaceId, DefaultStyle());
        static ObjectId DefaultStyle() => ApplicationServices.CivilApplication.ActiveDocument.Styles.SurfaceStyles[0];
        TinSurface Base => (TinSurface)baseId.obj;
        TinSurface Comparison => (TinSurface)comparisonId.obj;

        /// <summary>Exact volumes: each base triangle is cut by each comparison triangle over it, and the difference of the two
        /// planes (a plane too) is split where it is zero; fill is where the comparison is above the base.</summary>
        public VolumeSurfaceProperties GetVolumeProperties()
        {
            double cut = 0, fill = 0;
            var comp = Comparison.Tin;
            foreach (var a in Base.Tin.Tris)
                foreach (var b in comp.Tris)
                {
                    var poly = new List<Point2d> { P(a.A), P(a.B), P(a.C) };
                    if (Orient(poly) < 0) poly.Reverse();
                    var tb = new List<Point2d> { P(b.A), P(b.B), P(b.C) };
                    if (Orient(tb) < 0) tb.Reverse();
                    for (int k = 0; k < 3 && poly.Count > 2; k++)
                    {
                        var u = tb[k]; var v = tb[(k + 1) % 3];
                        poly = Clip(poly, p => (v.X - u.X) * (p.Y - u.Y) - (v.Y - u.Y) * (p.X - u.X));
                    }
                    if (poly.Count < 3) continue;
                    Func<Point2d, double> d = p => b.Z(p.X, p.Y) - a.Z(p.X, p.Y);
                    fill += Integral(Clip(poly, d), d);
                    cut -= Integral(Clip(poly, p => -d(p)), d);
                }
            // No cut or fill factors exist in this stub, so the adjusted volumes are the raw ones.
            return new VolumeSurfaceProperties { AdjustedCutVolume = cut, AdjustedFillVolume = fill };
        }
        static Point2d P(Point3d p) => new Point2d(p.X, p.Y);
        static double Orient(List<Point2d> p) { double s = 0; for (int i = 0; i < p.Count; i++) { var a = p[i]; var b = p[(i + 1) % p.Count]; s += a.X * b.Y - b.X * a.Y; } return s / 2; }
        /// <summary>The part of a convex polygon where <paramref name="f"/> (linear) is not negative.</summary>
        static List<Point2d> Clip(List<Point2d> poly, Func<Point2d, double> f)
        {
            var r = new List<Point2d>();
            for (int i = 0; i < poly.Count; i++)
            {
                var a = poly[i]; var b = poly[(i + 1) % poly.Count];
                double fa = f(a), fb = f(b);
                if (fa >= 0) r.Add(a);
                if ((fa >= 0) != (fb >= 0)) { double t = fa / (fa - fb); r.Add(new Point2d(a.X + t * (b.X - a.X), a.Y + t * (b.Y - a.Y))); }
            }
            return r;
        }
        /// <summary>The integral of a linear function over a polygon: its area times the value at its centroid.</summary>
        static double Integral(List<Point2d> p, Func<Point2d, double> f)
        {
            if (p.Count < 3) return 0;
            double a = 0, cx = 0, cy = 0;
            for (int i = 0; i < p.Count; i++)
            {
                var u = p[i]; var v = p[(i + 1) % p.Count]; double c = u.X * v.Y - v.X * u.Y;
                a += c; cx += (u.X + v.X) * c; cy += (u.Y + v.Y) * c;
            }
            if (Math.Abs(a) < 1e-15) return 0;
            return Math.Abs(a / 2) * f(new Point2d(cx / (3 * a), cy / (3 * a)));
        }
        public override GeneralSurfaceProperties GetGeneralProperties() => Base.GetGeneralProperties();
        public override TerrainSurfaceProperties GetTerrainProperties() => Base.GetTerrainProperties();
        public override double FindElevationAtXY(double x, double y) => Comparison.FindElevationAtXY(x, y) - Base.FindElevationAtXY(x, y);
        internal override IEnumerable<Point3d> Points() => Base.Points();
    }
}
