// Stand-in for the AutoCAD API (Autodesk.AutoCAD.Geometry): points, vectors and matrices, computed for real.
using System;
using System.Collections.Generic;

namespace Autodesk.AutoCAD.Geometry
{
    public class Tolerance
    {
        public static Tolerance Global { get; } = new Tolerance(1e-10, 1e-10);
        public Tolerance(double equalVector, double equalPoint) { EqualVector = equalVector; EqualPoint = equalPoint; }
        public double EqualVector { get; }
        public double EqualPoint { get; }
    }

    public struct Point2d
    {
        public Point2d(double x, double y) { X = x; Y = y; }
        public Point2d(double[] xy) : this(xy[0], xy[1]) { }
        public double X { get; }
        public double Y { get; }
        public static Point2d Origin => new Point2d(0, 0);
        public double this[int i] => i == 0 ? X : Y;
        public double GetDistanceTo(Point2d p) => Math.Sqrt((p.X - X) * (p.X - X) + (p.Y - Y) * (p.Y - Y));
        public Vector2d GetVectorTo(Point2d p) => new Vector2d(p.X - X, p.Y - Y);
        public Vector2d GetAsVector() => new Vector2d(X, Y);
        public Point2d Add(Vector2d v) => new Point2d(X + v.X, Y + v.Y);
        public Point2d Subtract(Vector2d v) => new Point2d(X - v.X, Y - v.Y);
        public bool IsEqualTo(Point2d p) => GetDistanceTo(p) <= Tolerance.Global.EqualPoint;
        public bool IsEqualTo(Point2d p, Tolerance t) => GetDistanceTo(p) <= t.EqualPoint;
        public double[] ToArray() => new[] { X, Y };
        public static Point2d operator +(Point2d p, Vector2d v) => p.Add(v);
        public static Point2d operator -(Point2d p, Vector2d v) => p.Subtract(v);
        public static Vector2d operator -(Point2d a, Point2d b) => new Vector2d(a.X - b.X, a.Y - b.Y);
        public static bool operator ==(Point2d a, Point2d b) => a.X == b.X && a.Y == b.Y;
        public static bool operator !=(Point2d a, Point2d b) => !(a == b);
        public override bool Equals(object o) => o is Point2d p && p == this;
        public override int GetHashCode() => X.GetHashCode() ^ (Y.GetHashCode() * 31);
        public override string ToString() => "(" + X + "," + Y + ")";
    }

    public struct Point3d
    {
        public Point3d(double x, double y, double z) { X = x; Y = y; Z = z; }
        public Point3d(double[] xyz) : this(xyz[0], xyz[1], xyz.Length > 2 ? xyz[2] : 0) { }
        public Point3d(Plane plane, Point2d p) : this(p.X, p.Y, plane == null ? 0 : plane.Origin.Z) { }
        public double X { get; }
        public double Y { get; }
        public double Z { get; }
        public static Point3d Origin => new Point3d(0, 0, 0);
        public double this[int i] => i == 0 ? X : i == 1 ? Y : Z;
        public double DistanceTo(Point3d p) => Math.Sqrt((p.X - X) * (p.X - X) + (p.Y - Y) * (p.Y - Y) + (p.Z - Z) * (p.Z - Z));
        public Vector3d GetVectorTo(Point3d p) => new Vector3d(p.X - X, p.Y - Y, p.Z - Z);
        public Vector3d GetAsVector() => new Vector3d(X, Y, Z);
        public Point2d Convert2d(Plane plane) => new Point2d(X, Y);
        public Point3d Add(Vector3d v) => new Point3d(X + v.X, Y + v.Y, Z + v.Z);
        public Point3d Subtract(Vector3d v) => new Point3d(X - v.X, Y - v.Y, Z - v.Z);
        public bool IsEqualTo(Point3d p) => DistanceTo(p) <= Tolerance.Global.EqualPoint;
        public bool IsEqualTo(Point3d p, Tolerance t) => DistanceTo(p) <= t.EqualPoint;
        public Point3d TransformBy(Matrix3d m) => m.Apply(this);
        public double[] ToArray() => new[] { X, Y, Z };
        public static Point3d operator +(Point3d p, Vector3d v) => p.Add(v);
        public static Point3d operator -(Point3d p, Vector3d v) => p.Subtract(v);
        public static Vector3d operator -(Point3d a, Point3d b) => new Vector3d(a.X - b.X, a.Y - b.Y, a.Z - b.Z);
        public static Point3d operator *(Matrix3d m, Point3d p) => m.Apply(p);
        public static bool operator ==(Point3d a, Point3d b) => a.X == b.X && a.Y == b.Y && a.Z == b.Z;
        public static bool operator !=(Point3d a, Point3d b) => !(a == b);
        public override bool Equals(object o) => o is Point3d p && p == this;
        public override int GetHashCode() => X.GetHashCode() ^ (Y.GetHashCode() * 31) ^ (Z.GetHashCode() * 17);
        public override string ToString() => "(" + X + "," + Y + "," + Z + ")";
    }

    public struct Vector2d
    {
        public Vector2d(double x, double y) { X = x; Y = y; }
        public double X { get; }
        public double Y { get; }
        public static Vector2d XAxis => new Vector2d(1, 0);
        public static Vector2d YAxis => new Vector2d(0, 1);
        public double Length => Math.Sqrt(X * X + Y * Y);
        /// <summary>Angle from the X axis, 0 to 2 pi.</summary>
        public double Angle { get { double a = Math.Atan2(Y, X); return a < 0 ? a + 2 * Math.PI : a; } }
        public Vector2d GetNormal() => Length == 0 ? this : new Vector2d(X / Length, Y / Length);
        public double DotProduct(Vector2d v) => X * v.X + Y * v.Y;
        public double GetAngleTo(Vector2d v) => Math.Acos(Math.Max(-1, Math.Min(1, DotProduct(v) / (Length * v.Length))));
        public Vector2d RotateBy(double a) => new Vector2d(X * Math.Cos(a) - Y * Math.Sin(a), X * Math.Sin(a) + Y * Math.Cos(a));
        public static Vector2d operator *(Vector2d v, double f) => new Vector2d(v.X * f, v.Y * f);
        public static Vector2d operator *(double f, Vector2d v) => v * f;
        public static Vector2d operator /(Vector2d v, double f) => new Vector2d(v.X / f, v.Y / f);
        public static Vector2d operator +(Vector2d a, Vector2d b) => new Vector2d(a.X + b.X, a.Y + b.Y);
        public static Vector2d operator -(Vector2d a, Vector2d b) => new Vector2d(a.X - b.X, a.Y - b.Y);
        public static Vector2d operator -(Vector2d a) => new Vector2d(-a.X, -a.Y);
    }

    public struct Vector3d
    {
        public Vector3d(double x, double y, double z) { X = x; Y = y; Z = z; }
        public double X { get; }
        public double Y { get; }
        public double Z { get; }
        public static Vector3d XAxis => new Vector3d(1, 0, 0);
        public static Vector3d YAxis => new Vector3d(0, 1, 0);
        public static Vector3d ZAxis => new Vector3d(0, 0, 1);
        public double Length => Math.Sqrt(X * X + Y * Y + Z * Z);
        public Vector3d GetNormal() => Length == 0 ? this : this / Length;
        public double DotProduct(Vector3d v) => X * v.X + Y * v.Y + Z * v.Z;
        public Vector3d CrossProduct(Vector3d v) => new Vector3d(Y * v.Z - Z * v.Y, Z * v.X - X * v.Z, X * v.Y - Y * v.X);
        public Vector2d Convert2d(Plane plane) => new Vector2d(X, Y);
        /// <summary>Unsigned angle between the two vectors, 0 to pi.</summary>
        public double GetAngleTo(Vector3d v) => Math.Acos(Math.Max(-1, Math.Min(1, DotProduct(v) / (Length * v.Length))));
        /// <summary>Angle to <paramref name="v"/> measured counter-clockwise about <paramref name="reference"/>, 0 to 2 pi.</summary>
        public double GetAngleTo(Vector3d v, Vector3d reference)
        {
            double a = GetAngleTo(v);
            return CrossProduct(v).DotProduct(reference) < 0 ? 2 * Math.PI - a : a;
        }
        public Vector3d TransformBy(Matrix3d m) => m.Apply(new Point3d(X, Y, Z)) - m.Apply(Point3d.Origin);
        public Vector3d RotateBy(double a, Vector3d axis) => TransformBy(Matrix3d.Rotation(a, axis, Point3d.Origin));
        public static Vector3d operator *(Vector3d v, double f) => new Vector3d(v.X * f, v.Y * f, v.Z * f);
        public static Vector3d operator *(double f, Vector3d v) => v * f;
        public static Vector3d operator /(Vector3d v, double f) => new Vector3d(v.X / f, v.Y / f, v.Z / f);
        public static Vector3d operator +(Vector3d a, Vector3d b) => new Vector3d(a.X + b.X, a.Y + b.Y, a.Z + b.Z);
        public static Vector3d operator -(Vector3d a, Vector3d b) => new Vector3d(a.X - b.X, a.Y - b.Y, a.Z - b.Z);
        public static Vector3d operator -(Vector3d a) => new Vector3d(-a.X, -a.Y, -a.Z);
    }

    /// <summary>3D affine matrix, row-major 4x4.</summary>
    public struct Matrix3d
    {
        readonly double[] m;
        public Matrix3d(double[] values) { m = (double[])values.Clone(); }
        double[] V => m ?? Identity.m;
        public double this[int row, int column] => V[row * 4 + column];
        public static Matrix3d Identity => new Matrix3d(new double[] { 1, 0, 0, 0, 0, 1, 0, 0, 0, 0, 1, 0, 0, 0, 0, 1 });
        public static Matrix3d Displacement(Vector3d v) => new Matrix3d(new double[] { 1, 0, 0, v.X, 0, 1, 0, v.Y, 0, 0, 1, v.Z, 0, 0, 0, 1 });
        public static Matrix3d Scaling(double f, Point3d c) => new Matrix3d(new double[] { f, 0, 0, c.X * (1 - f), 0, f, 0, c.Y * (1 - f), 0, 0, f, c.Z * (1 - f), 0, 0, 0, 1 });
        /// <summary>Rotation by <paramref name="angle"/> about <paramref name="axis"/> through <paramref name="center"/> (Rodrigues).</summary>
        public static Matrix3d Rotation(double angle, Vector3d axis, Point3d center)
        {
            var u = axis.GetNormal();
            double c = Math.Cos(angle), s = Math.Sin(angle), t = 1 - c;
            var r = new Matrix3d(new double[] {
                t * u.X * u.X + c, t * u.X * u.Y - s * u.Z, t * u.X * u.Z + s * u.Y, 0,
                t * u.X * u.Y + s * u.Z, t * u.Y * u.Y + c, t * u.Y * u.Z - s * u.X, 0,
                t * u.X * u.Z - s * u.Y, t * u.Y * u.Z + s * u.X, t * u.Z * u.Z + c, 0,
                0, 0, 0, 1 });
            var o = center.GetAsVector();
            return Displacement(o) * r * Displacement(-o);
        }
        /// <summary>Plane coordinates to world for a plane with this normal (the arbitrary-axis rule).</summary>
        public static Matrix3d PlaneToWorld(Vector3d normal)
        {
            var n = normal.GetNormal();
            var ax = (Math.Abs(n.X) < 1.0 / 64 && Math.Abs(n.Y) < 1.0 / 64 ? Vector3d.YAxis : Vector3d.ZAxis).CrossProduct(n).GetNormal();
            var ay = n.CrossProduct(ax).GetNormal();
            return new Matrix3d(new double[] { ax.X, ay.X, n.X, 0, ax.Y, ay.Y, n.Y, 0, ax.Z, ay.Z, n.Z, 0, 0, 0, 0, 1 });
        }
        public static Matrix3d PlaneToWorld(Plane plane) => Displacement(plane.Origin.GetAsVector()) * PlaneToWorld(plane.Normal);
        public CoordinateSystem3d CoordinateSystem3d => new CoordinateSystem3d(new Point3d(V[3], V[7], V[11]), new Vector3d(V[0], V[4], V[8]), new Vector3d(V[1], V[5], V[9]));
        public static Matrix3d operator *(Matrix3d a, Matrix3d b)
        {
            var r = new double[16];
            for (int i = 0; i < 4; i++)
                for (int j = 0; j < 4; j++)
                    for (int k = 0; k < 4; k++) r[i * 4 + j] += a.V[i * 4 + k] * b.V[k * 4 + j];
            return new Matrix3d(r);
        }
        internal Point3d Apply(Point3d p)
        {
            var v = V;
            return new Point3d(v[0] * p.X + v[1] * p.Y + v[2] * p.Z + v[3], v[4] * p.X + v[5] * p.Y + v[6] * p.Z + v[7], v[8] * p.X + v[9] * p.Y + v[10] * p.Z + v[11]);
        }
        /// <summary>Inverse by Gauss-Jordan elimination.</summary>
        public Matrix3d Inverse()
        {
            var a = (double[])V.Clone();
            var r = (double[])Identity.m.Clone();
            for (int c = 0; c < 4; c++)
            {
                int p = c;
                for (int i = c + 1; i < 4; i++) if (Math.Abs(a[i * 4 + c]) > Math.Abs(a[p * 4 + c])) p = i;
                for (int j = 0; j < 4; j++) { (a[c * 4 + j], a[p * 4 + j]) = (a[p * 4 + j], a[c * 4 + j]); (r[c * 4 + j], r[p * 4 + j]) = (r[p * 4 + j], r[c * 4 + j]); }
                double d = a[c * 4 + c];
                for (int j = 0; j < 4; j++) { a[c * 4 + j] /= d; r[c * 4 + j] /= d; }
                for (int i = 0; i < 4; i++)
                {
                    if (i == c) continue;
                    double f = a[i * 4 + c];
                    for (int j = 0; j < 4; j++) { a[i * 4 + j] -= f * a[c * 4 + j]; r[i * 4 + j] -= f * r[c * 4 + j]; }
                }
            }
            return new Matrix3d(r);
        }
    }

    public struct CoordinateSystem3d
    {
        public CoordinateSystem3d(Point3d origin, Vector3d xAxis, Vector3d yAxis) { Origin = origin; Xaxis = xAxis; Yaxis = yAxis; }
        public Point3d Origin { get; }
        public Vector3d Xaxis { get; }
        public Vector3d Yaxis { get; }
        public Vector3d Zaxis => Xaxis.CrossProduct(Yaxis);
    }

    public struct Scale3d
    {
        public Scale3d(double f) : this(f, f, f) { }
        public Scale3d(double x, double y, double z) { X = x; Y = y; Z = z; }
        public double X { get; }
        public double Y { get; }
        public double Z { get; }
    }

    public class Plane
    {
        public Plane() : this(Point3d.Origin, Vector3d.ZAxis) { }
        public Plane(Point3d origin, Vector3d normal) { Origin = origin; Normal = normal; }
        public Point3d Origin { get; }
        public Vector3d Normal { get; }
    }

    public class Point2dCollection : List<Point2d>
    {
        public Point2dCollection() { }
        public Point2dCollection(Point2d[] points) : base(points) { }
    }

    public class Point3dCollection : List<Point3d>
    {
        public Point3dCollection() { }
        public Point3dCollection(Point3d[] points) : base(points) { }
    }

    public class DoubleCollection : List<double>
    {
        public DoubleCollection() { }
        public DoubleCollection(double[] values) : base(values) { }
    }

    public abstract class Curve2d
    {
        public abstract Point2d StartPoint { get; }
        public abstract Point2d EndPoint { get; }
    }

    public class LineSegment2d : Curve2d
    {
        readonly Point2d s, e;
        public LineSegment2d(Point2d start, Point2d end) { s = start; e = end; }
        public override Point2d StartPoint => s;
        public override Point2d EndPoint => e;
        public Point2d MidPoint => new Point2d((s.X + e.X) / 2, (s.Y + e.Y) / 2);
        public double Length => s.GetDistanceTo(e);
        public Vector2d Direction => (e - s).GetNormal();
    }

    public class CircularArc2d : Curve2d
    {
        public CircularArc2d(Point2d center, double radius, double startAngle, double endAngle, Vector2d reference, bool isClockWise)
        {
            Center = center; Radius = radius; StartAngle = startAngle; EndAngle = endAngle; IsClockWise = isClockWise;
        }
        public Point2d Center { get; }
        public double Radius { get; }
        /// <summary>Angles counter-clockwise from the X axis; the arc runs from StartAngle to EndAngle, clockwise when IsClockWise.</summary>
        public double StartAngle { get; }
        public double EndAngle { get; }
        public bool IsClockWise { get; }
        public override Point2d StartPoint => At(StartAngle);
        public override Point2d EndPoint => At(EndAngle);
        Point2d At(double a) => new Point2d(Center.X + Radius * Math.Cos(a), Center.Y + Radius * Math.Sin(a));
        double Sweep { get { double d = IsClockWise ? StartAngle - EndAngle : EndAngle - StartAngle; while (d < 0) d += 2 * Math.PI; return d; } }
        public Interval GetInterval() => new Interval(0, Sweep, 0); // the parameter is the angle
        public Point2d[] GetSamplePoints(int n)
        {
            var r = new Point2d[n];
            for (int i = 0; i < n; i++) r[i] = At(StartAngle + (IsClockWise ? -1 : 1) * Sweep * i / Math.Max(1, n - 1));
            return r;
        }
    }

    public class Interval
    {
        public Interval(double lower, double upper, double tolerance) { LowerBound = lower; UpperBound = upper; }
        public double LowerBound { get; }
        public double UpperBound { get; }
        public double Length => UpperBound - LowerBound;
    }

}
