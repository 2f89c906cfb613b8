// Stand-in for the AutoCAD API (Autodesk.AutoCAD.DatabaseServices): entities and curves whose geometry queries
// (length, area, points at distance or parameter, closest points, offsets, intersections, splits) are computed for real;
// offsets and intersections hand on to NetTopologySuite.
using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.AutoCAD.Colors;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.Runtime;
using NetTopologySuite.Geometries;
using NetTopologySuite.Operation.Buffer;
using AcException = Autodesk.AutoCAD.Runtime.Exception;

namespace Autodesk.AutoCAD.DatabaseServices
{
    public enum Intersect { OnBothOperands = 0, ExtendThis = 1, ExtendArgument = 2, ExtendBoth = 3 }

    public abstract partial class Entity : DBObject
    {
        string layer;
        public string Layer
        {
            get => layer ?? "0";
            set
            {
                var db = Database ?? HostApplicationServices.WorkingDatabase;
                if (db != null && !((LayerTable)db.LayerTableId.obj).Has(value)) throw new AcException(ErrorStatus.KeyNotFound);
                layer = value;
            }
        }
        public ObjectId LayerId
        {
            get { var db = Database ?? HostApplicationServices.WorkingDatabase; return db == null ? ObjectId.Null : ((LayerTable)db.LayerTableId.obj)[Layer]; }
            set => layer = ((SymbolTableRecord)value.obj).Name;
        }
        public Color Color { get; set; } = Color.FromColorIndex(ColorMethod.ByLayer, 256);
        public int ColorIndex { get => Color.ColorIndex; set => Color = Color.FromColorIndex(value == 256 ? ColorMethod.ByLayer : value == 0 ? ColorMethod.ByBlock : ColorMethod.ByAci, (short)value); }
        public EntityColor EntityColor => Color.EntityColor;
        public string Linetype { get; set; } = "ByLayer";
        public ObjectId LinetypeId { get; set; }
        public double LinetypeScale { get; set; } = 1;
        public LineWeight LineWeight { get; set; } = LineWeight.ByLayer;
        public Transparency Transparency { get; set; } = new Transparency(TransparencyMethod.ByLayer);
        public bool Visible { get; set; } = true;
        public ObjectId BlockId => OwnerId;
        public string BlockName => OwnerId.obj is BlockTableRecord b ? b.Name : "";
        public virtual Extents3d GeometricExtents
        {
            get
            {
                // Extents come from the outline points alone, with arcs sampled every two degrees.
                // Polyline widths and thickness are left out here, while AutoCAD counts widths.
                var pts = Points().ToList();
                if (pts.Count == 0) throw new AcException(ErrorStatus.InvalidInput);
                var e = new Extents3d(pts[0], pts[0]);
                foreach (var p in pts) e.AddPoint(p);
                return e;
            }
        }
        /// <summary>The points that outline the entity (arcs sampled), for extents and for NetTopologySuite.</summary>
        internal abstract IEnumerable<Point3d> Points();
        public abstract void TransformBy(Matrix3d transform);
        public void SetDatabaseDefaults() => SetDatabaseDefaults(HostApplicationServices.WorkingDatabase);
        /// <summary>
        /// Sets only the current layer and a ByLayer colour. AutoCAD's SetDatabaseDefaults also
        /// takes the current colour, linetype, linetype scale, lineweight and transparency from the
        /// database.
        /// </summary>
        public void SetDatabaseDefaults(Database db)
        {
            if (db == null) return;
            layer = ((SymbolTableRecord)db.Clayer.obj).Name;
            Color = Color.FromColorIndex(ColorMethod.ByLayer, 256);
        }
        /// <summary>
        /// These do nothing in this stub. In AutoCAD they change how the entity is shown on screen.
        /// </summary>
        public void Highlight() { }
        public void Unhighlight() { }
        public void Draw() { }
        public void RecordGraphicsModified(bool setModified) { }

        public void IntersectWith(Entity entity, Intersect intersectType, Point3dCollection points, IntPtr thisGsMarker, IntPtr otherGsMarker) =>
            IntersectWith(entity, intersectType, points, 0L, 0L);
        public void IntersectWith(Entity entity, Intersect intersectType, Point3dCollection points, long thisGsMarker, long otherGsMarker)
        {
            bool extThis = intersectType == Intersect.ExtendThis || intersectType == Intersect.ExtendBoth;
            bool extOther = intersectType == Intersect.ExtendArgument || intersectType == Intersect.ExtendBoth;
            var found = new List<Point3d>();
            if (this is Curve c1 && entity is Curve c2)
            {
                // Pieces against pieces, exactly; a Line or an Arc is extended to its whole line or circle on request, an open polyline past its ends.
                foreach (var a in c1.Segs().Concat(CurveExtension.Rays(c1, extThis)))
                    foreach (var b in c2.Segs().Concat(CurveExtension.Rays(c2, extOther)))
                        found.AddRange(Seg.Cross(a, b, extThis && (this is Line || this is Arc), extOther && (entity is Line || entity is Arc)));
            }
            else
                foreach (var c in Geo.Shape(this, extThis).Intersection(Geo.Shape(entity, extOther)).Coordinates)
                    found.Add(new Point3d(c.X, c.Y, double.IsNaN(c.Z) ? 0 : c.Z));
            foreach (var p in found)
                if (!points.Any(q => q.DistanceTo(p) < 1e-9)) points.Add(p);
        }
        /// <summary>
        /// The projection plane and graphics markers are ignored here. AutoCAD projects both
        /// entities onto the plane before intersecting them.
        /// </summary>
        public void IntersectWith(Entity entity, Intersect intersectType, Plane projectionPlane, Point3dCollection points, IntPtr thisGsMarker, IntPtr otherGsMarker) =>
            IntersectWith(entity, intersectType, points, 0L, 0L);
        public void IntersectWith(Entity entity, Intersect intersectType, Plane projectionPlane, Point3dCollection points, long thisGsMarker, long otherGsMarker) =>
            IntersectWith(entity, intersectType, points, 0L, 0L);

        internal override IEnumerable<string> ListLines()
        {
            foreach (var l in base.ListLines()) yield return l;
            yield return string.Format("{0,26}{1}", "Space: ", BlockName == BlockTableRecord.PaperSpace ? "Paper space" : "Model space");
            if (!Color.IsByLayer) yield return string.Format("{0,26}{1}", "Color: ", Color.ColorNameForDisplay);
        }
        internal static string Xyz(Point3d p) => string.Format(System.Globalization.CultureInfo.InvariantCulture, "X={0,10:F4}  Y={1,10:F4}  Z={2,10:F4}", p.X, p.Y, p.Z);
        internal static string Num(double v) => v.ToString("F4", System.Globalization.CultureInfo.InvariantCulture);
    }

    /// <summary>One piece of a curve: a straight line or a circular arc (centre, radius, start angle, signed sweep).</summary>
    internal struct Seg
    {
        public Point3d A, B, C;
        public bool Arc;
        public double R, A0, Sweep;
        public static Seg Line(Point3d a, Point3d b) => new Seg { A = a, B = b };
        public static Seg ArcOf(Point3d c, double r, double a0, double sweep)
        {
            var s = new Seg { Arc = true, C = c, R = r, A0 = a0, Sweep = sweep };
            s.A = s.At(0); s.B = s.At(1);
            return s;
        }
        /// <summary>The arc of a polyline segment with the given bulge (tan of a quarter of the included angle).</summary>
        public static Seg Bulge(Point3d a, Point3d b, double bulge)
        {
            double c = a.DistanceTo(b);
            if (bulge == 0 || c == 0) return Line(a, b);
            double r = c * (1 + bulge * bulge) / (4 * Math.Abs(bulge)), d = c * (1 - bulge * bulge) / (4 * bulge);
            var center = new Point3d((a.X + b.X) / 2 - (b.Y - a.Y) / c * d, (a.Y + b.Y) / 2 + (b.X - a.X) / c * d, a.Z);
            var s = ArcOf(center, r, Math.Atan2(a.Y - center.Y, a.X - center.X), 4 * Math.Atan(bulge));
            s.A = a; s.B = b;
            return s;
        }
        public double Length => Arc ? R * Math.Abs(Sweep) : A.DistanceTo(B);
        public Point3d At(double f) => Arc
            ? new Point3d(C.X + R * Math.Cos(A0 + Sweep * f), C.Y + R * Math.Sin(A0 + Sweep * f), C.Z)
            : new Point3d(A.X + (B.X - A.X) * f, A.Y + (B.Y - A.Y) * f, A.Z + (B.Z - A.Z) * f);
        public Vector3d Tangent(double f) => Arc
            ? new Vector3d(-Math.Sin(A0 + Sweep * f), Math.Cos(A0 + Sweep * f), 0) * (Sweep * R)
            : B - A;
        /// <summary>Fraction along the piece of the point nearest to <paramref name="p"/> (optionally beyond the ends).</summary>
        public double Nearest(Point3d p, bool extend)
        {
            if (!Arc)
            {
                var d = B - A; double l2 = d.DotProduct(d);
                double f = l2 == 0 ? 0 : (p - A).DotProduct(d) / l2;
                return extend ? f : Math.Max(0, Math.Min(1, f));
            }
            double a = Math.Atan2(p.Y - C.Y, p.X - C.X) - A0;
            double t = Sweep > 0 ? Mod(a) : -Mod(-a);
            if (Math.Abs(t) <= Math.Abs(Sweep)) return t / Sweep;
            if (extend) return t / Sweep;
            return At(0).DistanceTo(p) <= At(1).DistanceTo(p) ? 0 : 1;
        }
        static double Mod(double a) { a %= 2 * Math.PI; return a < 0 ? a + 2 * Math.PI : a; }
        /// <summary>Whether the point at angle <paramref name="a"/> on the circle lies on the arc (always, for <paramref name="whole"/>).</summary>
        bool OnArc(double a, bool whole)
        {
            if (whole || Math.Abs(Sweep) >= 2 * Math.PI - 1e-12) return true;
            double t = Sweep > 0 ? Mod(a - A0) : Mod(A0 - a);
            return t <= Math.Abs(Sweep) + 1e-9 || t >= 2 * Math.PI - 1e-9;
        }
        /// <summary>Where two pieces cross (in the XY plane); <paramref name="extA"/>/<paramref name="extB"/> take a line or circle whole.</summary>
        public static IEnumerable<Point3d> Cross(Seg a, Seg b, bool extA, bool extB)
        {
            const double eps = 1e-9;
            if (a.Arc && !b.Arc) return Cross(b, a, extB, extA);
            var r = new List<Point3d>();
            double dx = a.B.X - a.A.X, dy = a.B.Y - a.A.Y;
            bool InA(double t) => extA || (t >= -eps && t <= 1 + eps);
            if (!a.Arc && !b.Arc)
            {
                double ex = b.B.X - b.A.X, ey = b.B.Y - b.A.Y, den = dx * ey - dy * ex;
                if (Math.Abs(den) < 1e-15) return r;
                double t = ((b.A.X - a.A.X) * ey - (b.A.Y - a.A.Y) * ex) / den, u = ((b.A.X - a.A.X) * dy - (b.A.Y - a.A.Y) * dx) / den;
                if (InA(t) && (extB || (u >= -eps && u <= 1 + eps))) r.Add(a.At(t));
            }
            else if (!a.Arc)
            {
                double fx = a.A.X - b.C.X, fy = a.A.Y - b.C.Y, qa = dx * dx + dy * dy, qb = 2 * (fx * dx + fy * dy), qc = fx * fx + fy * fy - b.R * b.R;
                double disc = qb * qb - 4 * qa * qc;
                if (qa == 0 || disc < -1e-12 * qa * b.R * b.R) return r;
                disc = Math.Sqrt(Math.Max(0, disc));
                foreach (var t in disc == 0 ? new[] { -qb / (2 * qa) } : new[] { (-qb - disc) / (2 * qa), (-qb + disc) / (2 * qa) })
                {
                    var p = a.At(t);
                    if (InA(t) && b.OnArc(Math.Atan2(p.Y - b.C.Y, p.X - b.C.X), extB)) r.Add(p);
                }
            }
            else
            {
                double cx = b.C.X - a.C.X, cy = b.C.Y - a.C.Y, d = Math.Sqrt(cx * cx + cy * cy);
                if (d == 0 || d > a.R + b.R + eps || d < Math.Abs(a.R - b.R) - eps) return r;
                double l = (a.R * a.R - b.R * b.R + d * d) / (2 * d), h = Math.Sqrt(Math.Max(0, a.R * a.R - l * l));
                double mx = a.C.X + l * cx / d, my = a.C.Y + l * cy / d;
                foreach (var sgn in h == 0 ? new[] { 0.0 } : new[] { 1.0, -1.0 })
                {
                    var p = new Point3d(mx - sgn * h * cy / d, my + sgn * h * cx / d, a.C.Z);
                    if (a.OnArc(Math.Atan2(p.Y - a.C.Y, p.X - a.C.X), extA) && b.OnArc(Math.Atan2(p.Y - b.C.Y, p.X - b.C.X), extB)) r.Add(p);
                }
            }
            return r;
        }
        /// <summary>Twice the signed area between the chord-fan from the origin and the piece.</summary>
        public double DoubleArea => (A.X * B.Y - B.X * A.Y) + (Arc ? R * R * (Sweep - Math.Sin(Sweep)) : 0);
        public IEnumerable<Point3d> Sample()
        {
            int n = Arc ? Math.Max(1, (int)Math.Ceiling(Math.Abs(Sweep) / (Math.PI / 90))) : 1;
            for (int i = 0; i < n; i++) yield return At((double)i / n);
        }
    }

    public abstract class Curve : Entity
    {
        internal abstract List<Seg> Segs();
        /// <summary>Parameter of fraction <paramref name="f"/> of piece <paramref name="i"/>; by default vertex index plus fraction.</summary>
        internal virtual double ParamOf(int i, double f) => i + f;
        internal virtual (int, double) SegOf(double param)
        {
            int n = Segs().Count;
            if (param < -1e-9 || param > n + 1e-9) throw new AcException(ErrorStatus.InvalidInput);
            int i = Math.Min(n - 1, Math.Max(0, (int)Math.Floor(param)));
            return (i, param - i);
        }
        internal override IEnumerable<Point3d> Points()
        {
            var s = Segs();
            foreach (var g in s) foreach (var p in g.Sample()) yield return p;
            if (s.Count > 0) yield return s[s.Count - 1].B;
        }

        public virtual Point3d StartPoint { get => Segs()[0].A; set => throw new AcException(ErrorStatus.NotApplicable); }
        public virtual Point3d EndPoint { get => Segs().Last().B; set => throw new AcException(ErrorStatus.NotApplicable); }
        public double StartParam => ParamOf(0, 0);
        public virtual double EndParam => ParamOf(Segs().Count - 1, 1);
        public virtual bool Closed { get => StartPoint.DistanceTo(EndPoint) < 1e-10; set => throw new AcException(ErrorStatus.NotApplicable); }
        public bool IsPeriodic => false;
        /// <summary>
        /// Always true here, even for a Polyline3d whose vertices leave one plane. AutoCAD reports
        /// such a curve as non-planar.
        /// </summary>
        public bool IsPlanar => true;
        public virtual double Length => Segs().Sum(s => s.Length);
        /// <summary>The area enclosed by the curve, closed by a straight line from its end to its start.</summary>
        public virtual double Area => Math.Abs(Segs().Sum(s => s.DoubleArea) + (EndPoint.X * StartPoint.Y - StartPoint.X * EndPoint.Y)) / 2;

        public Point3d GetPointAtParameter(double value) { var (i, f) = SegOf(value); return Segs()[i].At(f); }
        public double GetDistanceAtParameter(double value)
        {
            var (i, f) = SegOf(value);
            var s = Segs();
            return s.Take(i).Sum(g => g.Length) + s[i].Length * f;
        }
        public double GetParameterAtDistance(double dist)
        {
            var s = Segs();
            if (dist < -1e-9 || dist > Length + 1e-9) throw new AcException(ErrorStatus.InvalidInput);
            for (int i = 0; i < s.Count; i++)
            {
                if (dist <= s[i].Length || i == s.Count - 1) return ParamOf(i, s[i].Length == 0 ? 0 : Math.Min(1, Math.Max(0, dist / s[i].Length)));
                dist -= s[i].Length;
            }
            throw new AcException(ErrorStatus.InvalidInput);
        }
        public Point3d GetPointAtDist(double value) => GetPointAtParameter(GetParameterAtDistance(value));
        (int, double, Point3d) Nearest(Point3d p, bool extend)
        {
            var s = Segs();
            int best = 0; double bf = 0, bd = double.MaxValue;
            for (int i = 0; i < s.Count; i++)
            {
                double f = s[i].Nearest(p, extend && (i == 0 || i == s.Count - 1));
                if (extend && ((i == 0 && f > 1) || (i == s.Count - 1 && f < 0 && s.Count > 1))) f = Math.Max(0, Math.Min(1, f));
                double d = s[i].At(f).DistanceTo(p);
                if (d < bd) { bd = d; best = i; bf = f; }
            }
            return (best, bf, s[best].At(bf));
        }
        public Point3d GetClosestPointTo(Point3d givenPoint, bool extend) => Nearest(givenPoint, extend).Item3;
        /// <summary>
        /// The direction is ignored here. AutoCAD projects the curve along it and finds the nearest
        /// point as seen that way.
        /// </summary>
        public Point3d GetClosestPointTo(Point3d givenPoint, Vector3d direction, bool extend) => GetClosestPointTo(givenPoint, extend);
        public double GetParameterAtPoint(Point3d point)
        {
            var (i, f, q) = Nearest(point, false);
            if (q.DistanceTo(point) > 1e-6 * Math.Max(1, Math.Abs(point.X) + Math.Abs(point.Y))) throw new AcException(ErrorStatus.InvalidInput);
            return ParamOf(i, f);
        }
        public double GetDistAtPoint(Point3d point) => GetDistanceAtParameter(GetParameterAtPoint(point));
        public Vector3d GetFirstDerivative(double parameter) { var (i, f) = SegOf(parameter); return Segs()[i].Tangent(f); }
        public Vector3d GetFirstDerivative(Point3d point) => GetFirstDerivative(GetParameterAtPoint(point));
        public virtual void ReverseCurve() => throw new AcException(ErrorStatus.NotApplicable);

        /// <summary>Curves at <paramref name="offsetDist"/> to the right of the direction of travel (outside of a counter-clockwise curve).</summary>
        public virtual DBObjectCollection GetOffsetCurves(double offsetDist)
        {
            // Arcs enter the buffer as two-degree chords and come back as straight-sided polylines
            // without bulges. AutoCAD's offset of a polyline with arcs keeps true arcs.
            var coords = Geo.Coords(Points());
            var bp = new BufferParameters { JoinStyle = NetTopologySuite.Operation.Buffer.JoinStyle.Mitre, MitreLimit = 10 };
            var r = new DBObjectCollection();
            if (Closed && coords.Length > 3)
            {
                var poly = Geo.Factory.CreatePolygon(coords);
                bool ccw = NetTopologySuite.Algorithm.Orientation.IsCCW(poly.ExteriorRing.Coordinates);
                var g = poly.Buffer(ccw ? offsetDist : -offsetDist, bp);
                for (int i = 0; i < g.NumGeometries; i++)
                {
                    var ring = ((NetTopologySuite.Geometries.Polygon)g.GetGeometryN(i)).ExteriorRing.Coordinates;
                    if (NetTopologySuite.Algorithm.Orientation.IsCCW(ring) != ccw) ring = Enumerable.Reverse(ring).ToArray();
                    r.Add(Polyline.From(ring, true, StartPoint.Z));
                }
            }
            else
            {
                var g = new OffsetCurve(Geo.Factory.CreateLineString(coords), -offsetDist, bp).GetCurve();
                for (int i = 0; i < g.NumGeometries; i++) r.Add(Polyline.From(g.GetGeometryN(i).Coordinates, false, StartPoint.Z));
            }
            foreach (Entity e in r) { e.CopyLook(this); }
            return r;
        }

        public DBObjectCollection GetSplitCurves(Point3dCollection points) =>
            GetSplitCurves(new DoubleCollection(points.Select(GetParameterAtPoint).ToArray()));
        /// <summary>The pieces between the given parameters, in order along the curve.</summary>
        public virtual DBObjectCollection GetSplitCurves(DoubleCollection values)
        {
            var ps = values.Where(v => v > StartParam + 1e-9 && v < EndParam - 1e-9).Distinct().OrderBy(v => v).ToList();
            var r = new DBObjectCollection();
            var cuts = new List<double> { StartParam };
            cuts.AddRange(ps);
            cuts.Add(EndParam);
            for (int k = 0; k + 1 < cuts.Count; k++) { var piece = Piece(cuts[k], cuts[k + 1]); piece.CopyLook(this); r.Add(piece); }
            return r;
        }
        /// <summary>The part of the curve from parameter <paramref name="p0"/> to <paramref name="p1"/>.</summary>
        internal virtual Curve Piece(double p0, double p1)
        {
            var (i0, f0) = SegOf(p0);
            var (i1, f1) = SegOf(p1);
            var s = Segs();
            var pl = new Polyline();
            for (int i = i0; i <= i1; i++)
            {
                double a = i == i0 ? f0 : 0, b = i == i1 ? f1 : 1;
                var g = s[i];
                pl.AddVertexAt(pl.NumberOfVertices, new Point2d(g.At(a).X, g.At(a).Y), g.Arc ? Math.Tan(g.Sweep * (b - a) / 4) : 0, 0, 0);
            }
            var end = s[i1].At(f1);
            pl.AddVertexAt(pl.NumberOfVertices, new Point2d(end.X, end.Y), 0, 0, 0);
            pl.Elevation = s[0].A.Z;
            return pl;
        }
    }

    internal static class EntityCopy
    {
        /// <summary>
        /// Copies only colour, lineweight, linetype and layer. Offset and split results in AutoCAD
        /// carry over the other properties too, such as linetype scale and transparency.
        /// </summary>
        internal static void CopyLook(this Entity to, Entity from) { to.Color = from.Color; to.LineWeight = from.LineWeight; to.Linetype = from.Linetype; to.Layer = from.Layer; }
    }

    /// <summary>Entity outlines as NetTopologySuite geometries.</summary>
    internal static class Geo
    {
        internal static readonly GeometryFactory Factory = new GeometryFactory();
        internal static Coordinate[] Coords(IEnumerable<Point3d> pts)
        {
            var r = new List<Coordinate>();
            foreach (var p in pts) if (r.Count == 0 || r[r.Count - 1].X != p.X || r[r.Count - 1].Y != p.Y) r.Add(new CoordinateZ(p.X, p.Y, p.Z));
            return r.ToArray();
        }
        internal static NetTopologySuite.Geometries.Geometry Shape(Entity e, bool extend)
        {
            if (e is Line l && extend)
            {
                var d = (l.EndPoint - l.StartPoint).GetNormal() * 1e7;
                return Factory.CreateLineString(Coords(new[] { l.StartPoint - d, l.EndPoint + d }));
            }
            var c = Coords(e.Points());
            if (c.Length == 1) return Factory.CreatePoint(c[0]);
            if (c.Length == 0) return Factory.CreateGeometryCollection();
            return Factory.CreateLineString(c);
        }
    }

    public enum SegmentType { Line = 0, Arc = 1, Coincident = 2, Point = 3, Empty = 4 }

    /// <summary>Lightweight polyline: 2D vertices with bulges and widths at an elevation.</summary>
    public class Polyline : Curve
    {
        internal struct Vertex { public Point2d P; public double Bulge, StartWidth, EndWidth; }
        internal List<Vertex> v = new List<Vertex>();
        bool closed;
        internal override DBObject Snapshot() { var s = (Polyline)base.Snapshot(); s.v = new List<Vertex>(v); return s; }
        public Polyline() { }
        public Polyline(int vertices) { }
        internal static Polyline From(IEnumerable<Coordinate> coords, bool close, double z)
        {
            var pl = new Polyline { Elevation = z };
            var c = coords.ToList();
            if (close && c.Count > 1 && c[0].Equals2D(c[c.Count - 1])) c.RemoveAt(c.Count - 1);
            foreach (var p in c) pl.AddVertexAt(pl.NumberOfVertices, new Point2d(p.X, p.Y), 0, 0, 0);
            pl.Closed = close;
            return pl;
        }

        public int NumberOfVertices => v.Count;
        public double Elevation { get; set; }
        public Vector3d Normal { get; set; } = Vector3d.ZAxis;
        public double Thickness { get; set; }
        public bool Plinegen { get; set; }
        public bool HasBulges => v.Any(x => x.Bulge != 0);
        public bool HasWidth => v.Any(x => x.StartWidth != 0 || x.EndWidth != 0);
        public bool IsOnlyLines => !HasBulges;
        public double ConstantWidth
        {
            get => v.Count == 0 ? 0 : v.All(x => x.StartWidth == v[0].StartWidth && x.EndWidth == v[0].StartWidth) ? v[0].StartWidth : throw new AcException(ErrorStatus.InvalidInput);
            set { for (int i = 0; i < v.Count; i++) v[i] = new Vertex { P = v[i].P, Bulge = v[i].Bulge, StartWidth = value, EndWidth = value }; }
        }
        public override bool Closed { get => closed; set => closed = value; }
        public void AddVertexAt(int index, Point2d pt, double bulge, double startWidth, double endWidth)
        {
            if (index < 0 || index > v.Count) throw new AcException(ErrorStatus.InvalidIndex);
            v.Insert(index, new Vertex { P = pt, Bulge = bulge, StartWidth = startWidth, EndWidth = endWidth });
        }
        public void RemoveVertexAt(int index) { Check(index); v.RemoveAt(index); }
        void Check(int i) { if (i < 0 || i >= v.Count) throw new AcException(ErrorStatus.InvalidIndex); }
        public Point2d GetPoint2dAt(int index) { Check(index); return v[index].P; }
        /// <summary>
        /// Normal is not applied here. AutoCAD maps the vertex from the polyline's own plane to
        /// world coordinates when Normal is not the Z axis.
        /// </summary>
        public Point3d GetPoint3dAt(int index) { Check(index); return new Point3d(v[index].P.X, v[index].P.Y, Elevation); }
        public void SetPointAt(int index, Point2d pt) { Check(index); var x = v[index]; x.P = pt; v[index] = x; }
        public double GetBulgeAt(int index) { Check(index); return v[index].Bulge; }
        public void SetBulgeAt(int index, double bulge) { Check(index); var x = v[index]; x.Bulge = bulge; v[index] = x; }
        public double GetStartWidthAt(int index) { Check(index); return v[index].StartWidth; }
        public double GetEndWidthAt(int index) { Check(index); return v[index].EndWidth; }
        public void SetStartWidthAt(int index, double w) { Check(index); var x = v[index]; x.StartWidth = w; v[index] = x; }
        public void SetEndWidthAt(int index, double w) { Check(index); var x = v[index]; x.EndWidth = w; v[index] = x; }
        int SegCount => v.Count < 2 ? 0 : closed ? v.Count : v.Count - 1;
        public SegmentType GetSegmentType(int index)
        {
            Check(index);
            if (index >= SegCount) return v.Count == 1 ? SegmentType.Point : SegmentType.Empty;
            if (v[index].P.IsEqualTo(v[(index + 1) % v.Count].P)) return SegmentType.Coincident;
            return v[index].Bulge == 0 ? SegmentType.Line : SegmentType.Arc;
        }
        public LineSegment2d GetLineSegment2dAt(int index)
        {
            if (GetSegmentType(index) != SegmentType.Line) throw new AcException(ErrorStatus.NotApplicable);
            return new LineSegment2d(v[index].P, v[(index + 1) % v.Count].P);
        }
        public CircularArc2d GetArcSegment2dAt(int index)
        {
            if (GetSegmentType(index) != SegmentType.Arc) throw new AcException(ErrorStatus.NotApplicable);
            var s = Segs()[index];
            return new CircularArc2d(new Point2d(s.C.X, s.C.Y), s.R, s.A0, s.A0 + s.Sweep, Vector2d.XAxis, s.Sweep < 0);
        }
        internal override List<Seg> Segs()
        {
            var r = new List<Seg>();
            for (int i = 0; i < SegCount; i++) r.Add(Seg.Bulge(GetPoint3dAt(i), GetPoint3dAt((i + 1) % v.Count), v[i].Bulge));
            if (r.Count == 0 && v.Count == 1) r.Add(Seg.Line(GetPoint3dAt(0), GetPoint3dAt(0)));
            if (r.Count == 0) throw new AcException(ErrorStatus.InvalidInput);
            return r;
        }
        public override Point3d StartPoint { get => GetPoint3dAt(0); }
        public override Point3d EndPoint { get => closed ? GetPoint3dAt(0) : GetPoint3dAt(v.Count - 1); }
        public override void ReverseCurve()
        {
            int n = v.Count;
            var r = new List<Vertex>();
            for (int j = 0; j < n; j++)
            {
                var seg = v[(2 * n - 2 - j) % n];
                bool has = closed || j < n - 1;
                r.Add(new Vertex { P = v[n - 1 - j].P, Bulge = has ? -seg.Bulge : 0, StartWidth = has ? seg.EndWidth : 0, EndWidth = has ? seg.StartWidth : 0 });
            }
            v = r;
        }
        public override void TransformBy(Matrix3d m)
        {
            bool mirror = m[0, 0] * m[1, 1] - m[0, 1] * m[1, 0] < 0;
            for (int i = 0; i < v.Count; i++)
            {
                var p = GetPoint3dAt(i).TransformBy(m);
                v[i] = new Vertex { P = new Point2d(p.X, p.Y), Bulge = mirror ? -v[i].Bulge : v[i].Bulge, StartWidth = v[i].StartWidth, EndWidth = v[i].EndWidth };
            }
            Elevation = new Point3d(0, 0, Elevation).TransformBy(m).Z;
        }
        public bool IsClockwise => Segs().Sum(s => s.DoubleArea) + (EndPoint.X * StartPoint.Y - StartPoint.X * EndPoint.Y) < 0;

        internal override IEnumerable<string> ListLines()
        {
            foreach (var l in base.ListLines()) yield return l;
            yield return string.Format("{0,26}", closed ? "Closed" : "Open");
            if (!HasWidth) yield return string.Format("{0,26}{1}", "Constant width    ", Num(0));
            yield return string.Format("{0,26}{1}", "area   ", Num(Area));
            yield return string.Format("{0,26}{1}", closed ? "perimeter  " : "length  ", Num(Length));
            for (int i = 0; i < v.Count; i++)
            {
                yield return string.Format("{0,26}{1}", "at point  ", Xyz(GetPoint3dAt(i)));
                if (v[i].Bulge != 0) yield return string.Format("{0,26}{1}", "bulge  ", Num(v[i].Bulge));
            }
        }
    }

    public class Line : Curve
    {
        public Line() { }
        public Line(Point3d pointer1, Point3d pointer2) { StartPoint = pointer1; EndPoint = pointer2; }
        Point3d s, e;
        public override Point3d StartPoint { get => s; set => s = value; }
        public override Point3d EndPoint { get => e; set => e = value; }
        public Vector3d Delta => e - s;
        public double Angle => new Vector2d(e.X - s.X, e.Y - s.Y).Angle;
        public Vector3d Normal { get; set; } = Vector3d.ZAxis;
        public double Thickness { get; set; }
        public override bool Closed => false;
        public override double Area => 0;
        internal override List<Seg> Segs() => new List<Seg> { Seg.Line(s, e) };
        internal override double ParamOf(int i, double f) => f * s.DistanceTo(e);
        internal override (int, double) SegOf(double p)
        {
            double l = s.DistanceTo(e);
            if (p < -1e-9 || p > l + 1e-9) throw new AcException(ErrorStatus.InvalidInput);
            return (0, l == 0 ? 0 : p / l);
        }
        public override void ReverseCurve() { (s, e) = (e, s); }
        public override void TransformBy(Matrix3d m) { s = s.TransformBy(m); e = e.TransformBy(m); }
        internal override Curve Piece(double p0, double p1) => new Line(GetPointAtParameter(p0), GetPointAtParameter(p1));
        public override DBObjectCollection GetOffsetCurves(double offsetDist)
        {
            var d = (e - s).GetNormal();
            var n = new Vector3d(d.Y, -d.X, 0) * offsetDist;
            var l = new Line(s + n, e + n); l.CopyLook(this);
            return new DBObjectCollection { l };
        }
        internal override IEnumerable<string> ListLines()
        {
            foreach (var l in base.ListLines()) yield return l;
            yield return string.Format("{0,26}{1}", "from point, ", Xyz(s));
            yield return string.Format("{0,26}{1}", "to point, ", Xyz(e));
            yield return string.Format("{0,26}{1}", "Length = ", Num(Length));
        }
    }

    /// <summary>Circular arc, counter-clockwise from StartAngle to EndAngle; its parameter is the angle.</summary>
    public class Arc : Curve
    {
        public Arc() { }
        public Arc(Point3d center, double radius, double startAngle, double endAngle) { Center = center; Radius = radius; StartAngle = startAngle; EndAngle = endAngle; }
        /// <summary>
        /// The normal argument is dropped. AutoCAD's arc keeps it and measures its angles in the
        /// plane it defines.
        /// </summary>
        public Arc(Point3d center, Vector3d normal, double radius, double startAngle, double endAngle) : this(center, radius, startAngle, endAngle) { }
        public Point3d Center { get; set; }
        public double Radius { get; set; }
        public double StartAngle { get; set; }
        public double EndAngle { get; set; }
        public Vector3d Normal { get; set; } = Vector3d.ZAxis;
        public double Thickness { get; set; }
        public double TotalAngle { get { double d = EndAngle - StartAngle; while (d <= 0) d += 2 * Math.PI; while (d > 2 * Math.PI) d -= 2 * Math.PI; return d; } }
        public override bool Closed => false;
        internal override List<Seg> Segs() => new List<Seg> { Seg.ArcOf(Center, Radius, StartAngle, TotalAngle) };
        internal override double ParamOf(int i, double f) => StartAngle + f * TotalAngle;
        internal override (int, double) SegOf(double p)
        {
            double f = (p - StartAngle) / TotalAngle;
            if (f < -1e-9 || f > 1 + 1e-9) throw new AcException(ErrorStatus.InvalidInput);
            return (0, f);
        }
        public override double EndParam => StartAngle + TotalAngle;
        public override void TransformBy(Matrix3d m)
        {
            var c = Center.TransformBy(m);
            var a = StartPoint.TransformBy(m); var b = EndPoint.TransformBy(m);
            Radius = c.DistanceTo(a);
            Center = c;
            bool mirror = m[0, 0] * m[1, 1] - m[0, 1] * m[1, 0] < 0;
            if (mirror) (a, b) = (b, a);
            StartAngle = Math.Atan2(a.Y - c.Y, a.X - c.X);
            EndAngle = Math.Atan2(b.Y - c.Y, b.X - c.X);
        }
        public override void ReverseCurve() => throw new AcException(ErrorStatus.NotApplicable);
        internal override Curve Piece(double p0, double p1) => new Arc(Center, Radius, p0, p1);
        public override DBObjectCollection GetOffsetCurves(double offsetDist)
        {
            if (Radius + offsetDist <= 0) throw new AcException(ErrorStatus.InvalidInput);
            var a = new Arc(Center, Radius + offsetDist, StartAngle, EndAngle); a.CopyLook(this);
            return new DBObjectCollection { a };
        }
        internal override IEnumerable<string> ListLines()
        {
            foreach (var l in base.ListLines()) yield return l;
            yield return string.Format("{0,26}{1}", "center point, ", Xyz(Center));
            yield return string.Format("{0,26}{1}", "radius  ", Num(Radius));
            yield return string.Format("{0,26}{1}", "start angle  ", Num(StartAngle * 180 / Math.PI));
            yield return string.Format("{0,26}{1}", "end angle  ", Num(EndAngle * 180 / Math.PI));
            yield return string.Format("{0,26}{1}", "length  ", Num(Length));
        }
    }

    public class Circle : Curve
    {
        public Circle() { }
        public Circle(Point3d center, Vector3d normal, double radius) { Center = center; Normal = normal; Radius = radius; }
        public Point3d Center { get; set; }
        public double Radius { get; set; }
        public double Diameter { get => 2 * Radius; set => Radius = value / 2; }
        public double Circumference => 2 * Math.PI * Radius;
        public Vector3d Normal { get; set; } = Vector3d.ZAxis;
        public double Thickness { get; set; }
        public override bool Closed => true;
        public override double Area => Math.PI * Radius * Radius;
        internal override List<Seg> Segs() => new List<Seg> { Seg.ArcOf(Center, Radius, 0, 2 * Math.PI) };
        internal override double ParamOf(int i, double f) => f * 2 * Math.PI;
        internal override (int, double) SegOf(double p) => (0, p / (2 * Math.PI));
        public override void TransformBy(Matrix3d m) { var c = Center.TransformBy(m); Radius = c.DistanceTo(new Point3d(Center.X + Radius, Center.Y, Center.Z).TransformBy(m)); Center = c; }
        internal override Curve Piece(double p0, double p1) => new Arc(Center, Radius, p0, p1);
        public override DBObjectCollection GetOffsetCurves(double offsetDist)
        {
            if (Radius + offsetDist <= 0) throw new AcException(ErrorStatus.InvalidInput);
            var c = new Circle(Center, Normal, Radius + offsetDist); c.CopyLook(this);
            return new DBObjectCollection { c };
        }
        internal override IEnumerable<string> ListLines()
        {
            foreach (var l in base.ListLines()) yield return l;
            yield return string.Format("{0,26}{1}", "center point, ", Xyz(Center));
            yield return string.Format("{0,26}{1}", "radius  ", Num(Radius));
            yield return string.Format("{0,26}{1}", "circumference  ", Num(Circumference));
            yield return string.Format("{0,26}{1}", "area  ", Num(Area));
        }
    }

    /// <summary>3D polyline: straight pieces through its vertices; its parameter is vertex index plus fraction.</summary>
    public class Polyline3d : Curve, IEnumerable<ObjectId>
    {
        internal List<Point3d> pts = new List<Point3d>();
        bool closed;
        internal override DBObject Snapshot() { var s = (Polyline3d)base.Snapshot(); s.pts = new List<Point3d>(pts); return s; }
        public Polyline3d() { }
        /// <summary>
        /// The type argument is ignored, and PolyType always gives SimplePoly. AutoCAD keeps the
        /// spline types.
        /// </summary>
        public Polyline3d(Poly3dType type, Point3dCollection vertices, bool closed) { pts.AddRange(vertices); this.closed = closed; }
        public override bool Closed { get => closed; set => closed = value; }
        public Poly3dType PolyType => Poly3dType.SimplePoly;
        public ObjectId AppendVertex(PolylineVertex3d vertex)
        {
            pts.Add(vertex.Position);
            vertex.owner = this; vertex.index = pts.Count - 1;
            return Database == null ? ObjectId.Null : Database.Register(vertex);
        }
        internal override List<Seg> Segs()
        {
            var r = new List<Seg>();
            for (int i = 0; i + 1 < pts.Count; i++) r.Add(Seg.Line(pts[i], pts[i + 1]));
            if (closed && pts.Count > 2) r.Add(Seg.Line(pts[pts.Count - 1], pts[0]));
            if (r.Count == 0) throw new AcException(ErrorStatus.InvalidInput);
            return r;
        }
        public override void TransformBy(Matrix3d m) { for (int i = 0; i < pts.Count; i++) pts[i] = pts[i].TransformBy(m); }
        public override void ReverseCurve() => pts.Reverse();
        internal override Curve Piece(double p0, double p1)
        {
            var (i0, f0) = SegOf(p0); var (i1, f1) = SegOf(p1);
            var s = Segs();
            var c = new Point3dCollection { s[i0].At(f0) };
            for (int i = i0 + 1; i <= i1; i++) c.Add(s[i].A);
            c.Add(s[i1].At(f1));
            return new Polyline3d(Poly3dType.SimplePoly, c, false);
        }
        /// <summary>Vertex ids, in order (a vertex object is made for each on first enumeration).</summary>
        public IEnumerator<ObjectId> GetEnumerator()
        {
            // New vertex objects are made on every enumeration, with new ids when the polyline is
            // in a database. AutoCAD returns the same vertex ids each time.
            var ids = new List<ObjectId>();
            for (int i = 0; i < pts.Count; i++)
            {
                var vx = new PolylineVertex3d(pts[i]) { owner = this, index = i };
                ids.Add(Database == null ? ObjectId.Null : Database.Register(vx));
            }
            return ids.GetEnumerator();
        }
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() => GetEnumerator();
        internal override IEnumerable<string> ListLines()
        {
            foreach (var l in base.ListLines()) yield return l;
            yield return string.Format("{0,26}", closed ? "Closed" : "Open");
            yield return string.Format("{0,26}{1}", "length  ", Num(Length));
            foreach (var p in pts) yield return string.Format("{0,26}{1}", "at point  ", Xyz(p));
        }
    }

    public enum Poly3dType { SimplePoly = 0, QuadSplinePoly = 1, CubicSplinePoly = 2 }

    public class PolylineVertex3d : Entity
    {
        internal Polyline3d owner;
        internal int index;
        Point3d pos;
        public PolylineVertex3d() { }
        public PolylineVertex3d(Point3d position) { pos = position; }
        public Point3d Position { get => pos; set { pos = value; if (owner != null) owner.pts[index] = value; } }
        internal override IEnumerable<Point3d> Points() { yield return pos; }
        public override void TransformBy(Matrix3d m) => Position = pos.TransformBy(m);
    }

    public class DBPoint : Entity
    {
        public DBPoint() { }
        public DBPoint(Point3d position) { Position = position; }
        public Point3d Position { get; set; }
        public Vector3d Normal { get; set; } = Vector3d.ZAxis;
        public double Thickness { get; set; }
        internal override IEnumerable<Point3d> Points() { yield return Position; }
        public override void TransformBy(Matrix3d m) => Position = Position.TransformBy(m);
        internal override IEnumerable<string> ListLines()
        {
            foreach (var l in base.ListLines()) yield return l;
            yield return string.Format("{0,26}{1}", "at point, ", Xyz(Position));
        }
    }
}
