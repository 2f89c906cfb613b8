// Stand-in for DotSpatial.Topology (not served): the geometry types and members that the parts call.
// Each geometry wraps a NetTopologySuite geometry, which does the real work (predicates, overlay,
// buffer, distance). A missing Z is NaN, as NetTopologySuite keeps it.
using System.Collections.Generic;
using System.Linq;
using N = NetTopologySuite.Geometries;

namespace DotSpatial.Topology
{
    public enum FeatureType { Unspecified, Point, Line, Polygon, MultiPoint }

    public enum CoordinateType { Regular, Z }

    /// <summary>
    /// This stub has only the square cap, whereas DotSpatial's BufferStyle also has round and butt
    /// caps.
    /// </summary>
    public enum BufferStyle { CapSquare }

    // Values as NetTopologySuite's Location and Dimension, so that the matrix entries map straight across.
    public enum LocationType { Interior = 0, Boundary = 1, Exterior = 2 }

    public enum DimensionType { False = -1, Point = 0, Curve = 1, Surface = 2 }

    public class Coordinate
    {
        public double X { get; set; }
        public double Y { get; set; }
        public double Z { get; set; }

        public Coordinate() : this(0, 0) { }
        public Coordinate(double x, double y) : this(x, y, double.NaN) { }
        public Coordinate(double x, double y, double z) { X = x; Y = y; Z = z; }

        internal N.Coordinate ToNts() => double.IsNaN(Z) ? new N.Coordinate(X, Y) : new N.CoordinateZ(X, Y, Z);
        internal static Coordinate FromNts(N.Coordinate c) => new Coordinate(c.X, c.Y, c.Z);
        /// <summary>The distance in the plane.</summary>
        public double Distance(Coordinate c) => System.Math.Sqrt((X - c.X) * (X - c.X) + (Y - c.Y) * (Y - c.Y));
    }

    public class CoordinateList : List<Coordinate> { }

    public interface IIntersectionMatrix
    {
        DimensionType Get(LocationType row, LocationType column);
    }

    internal class IntersectionMatrix : IIntersectionMatrix
    {
        private readonly N.IntersectionMatrix _matrix;
        internal IntersectionMatrix(N.IntersectionMatrix matrix) { _matrix = matrix; }
        public DimensionType Get(LocationType row, LocationType column) => (DimensionType)(int)_matrix.Get((N.Location)(int)row, (N.Location)(int)column);
    }

    public partial interface IBasicGeometry { }

    public interface IGeometry : IBasicGeometry
    {
        IList<Coordinate> Coordinates { get; }
        int NumGeometries { get; }
        IGeometry GetGeometryN(int n);
        IIntersectionMatrix Relate(IGeometry other);
        bool Disjoint(IGeometry other);
        bool Contains(IGeometry other);
        bool Intersects(IGeometry other);
        bool Overlaps(IGeometry other);
        IGeometry Intersection(IGeometry other);
        IGeometry SymmetricDifference(IGeometry other);
        IGeometry Union(IGeometry other);
        IGeometry Buffer(double distance);
        IGeometry Buffer(double distance, BufferStyle endCapStyle);
        double Distance(IGeometry other);
        bool Crosses(IGeometry other);
        bool Touches(IGeometry other);
        double Length { get; }
        double Area { get; }
    }

    public interface IBasicLineString : IBasicGeometry { }

    public interface ILinearRing : IBasicLineString, IGeometry { }

    public abstract partial class Geometry : IGeometry
    {
        internal static readonly N.GeometryFactory Factory = new N.GeometryFactory();
        internal readonly N.Geometry Nts;
        private List<Coordinate> _coordinates;

        internal Geometry(N.Geometry geometry) { Nts = geometry; }

        /// <summary>All vertices, every part and ring in order. The geometry never changes, so the list is made once.</summary>
        public IList<Coordinate> Coordinates => _coordinates ?? (_coordinates = Nts.Coordinates.Select(Coordinate.FromNts).ToList());

        public int NumGeometries => Nts.NumGeometries;

        public IGeometry GetGeometryN(int n) => Wrap(Nts.GetGeometryN(n));

        public IBasicGeometry GetBasicGeometryN(int n) => Wrap(Nts.GetGeometryN(n));

        public FeatureType FeatureType
        {
            get
            {
                switch (Nts)
                {
                    case N.Point _: return FeatureType.Point;
                    case N.MultiPoint _: return FeatureType.MultiPoint;
                    case N.LineString _:
                    case N.MultiLineString _: return FeatureType.Line;
                    case N.Polygon _:
                    case N.MultiPolygon _: return FeatureType.Polygon;
                    default: return FeatureType.Unspecified;
                }
            }
        }

        public IIntersectionMatrix Relate(IGeometry other) => new IntersectionMatrix(Nts.Relate(Of(other)));
        public bool Disjoint(IGeometry other) => Nts.Disjoint(Of(other));
        public bool Contains(IGeometry other) => Nts.Contains(Of(other));
        public bool Intersects(IGeometry other) => Nts.Intersects(Of(other));
        public bool Overlaps(IGeometry other) => Nts.Overlaps(Of(other));
        public IGeometry Intersection(IGeometry other) => Wrap(Nts.Intersection(Of(other)));
        public IGeometry SymmetricDifference(IGeometry other) => Wrap(Nts.SymmetricDifference(Of(other)));
        public IGeometry Union(IGeometry other) => Wrap(Nts.Union(Of(other)));
        public IGeometry Buffer(double distance) => Wrap(Nts.Buffer(distance));
        /// <summary>
        /// The style argument is ignored and the caps are always square, whereas DotSpatial applies
        /// the style it is given.
        /// </summary>
        public IGeometry Buffer(double distance, BufferStyle endCapStyle) => Wrap(Nts.Buffer(distance, NetTopologySuite.Operation.Buffer.EndCapStyle.Square));
        public double Distance(IGeometry other) => Nts.Distance(Of(other));

        internal static N.Geometry Of(IBasicGeometry geometry) => ((Geometry)geometry).Nts;

        internal static Geometry Wrap(N.Geometry geometry)
        {
            switch (geometry)
            {
                case null: return null;
                case N.Point p: return new Point(p);
                case N.LinearRing r: return new LinearRing(r);
                case N.LineString l: return new LineString(l);
                case N.Polygon p: return new Polygon(p);
                case N.MultiPolygon m: return new MultiPolygon(m);
                case N.MultiLineString m: return new MultiLineString(m);
                default: return new OtherGeometry(geometry);
            }
        }

        internal static N.Coordinate[] ToNts(IEnumerable<Coordinate> coordinates) => coordinates.Select(c => c.ToNts()).ToArray();

        /// <summary>A ring's vertices, closed with a copy of the first when the last one differs.</summary>
        internal static N.LinearRing Ring(IEnumerable<Coordinate> coordinates)
        {
            var points = ToNts(coordinates).ToList();
            // An open list is closed here, whereas DotSpatial's rings refuse a vertex list whose
            // last point differs from its first.
            if (points.Count > 0 && !points[0].Equals2D(points[points.Count - 1]))
                points.Add(points[0].Copy());
            return Factory.CreateLinearRing(points.ToArray());
        }

        public bool Crosses(IGeometry other) => Nts.Crosses(Of(other));
        public bool Touches(IGeometry other) => Nts.Touches(Of(other));
        public double Length => Nts.Length;
        public double Area => Nts.Area;
    }

    /// <summary>MultiPoint and mixed collections that overlay results can give; no part names them.</summary>
    internal sealed class OtherGeometry : Geometry
    {
        internal OtherGeometry(N.Geometry geometry) : base(geometry) { }
    }

    public class Point : Geometry
    {
        public Point(Coordinate coordinate) : base(Factory.CreatePoint(coordinate.ToNts())) { }
        internal Point(N.Point point) : base(point) { }
        public double X => ((N.Point)Nts).X;
        public double Y => ((N.Point)Nts).Y;
        public Coordinate Coordinate => Coordinate.FromNts(Nts.Coordinate);
    }

    public class LineString : Geometry, IBasicLineString
    {
        public LineString(IEnumerable<Coordinate> coordinates) : base(Factory.CreateLineString(ToNts(coordinates))) { }
        internal LineString(N.LineString line) : base(line) { }
    }

    /// <summary>An open list of vertices is closed (the callers pass rings with and without the closing vertex).</summary>
    public class LinearRing : LineString, ILinearRing
    {
        public LinearRing(IEnumerable<Coordinate> coordinates) : base(Ring(coordinates)) { }
        internal LinearRing(N.LinearRing ring) : base(ring) { }
    }

    public class Polygon : Geometry
    {
        public Polygon(IEnumerable<Coordinate> shell) : base(Factory.CreatePolygon(Ring(shell))) { }
        public Polygon(ILinearRing shell) : this(shell, new ILinearRing[0]) { }
        public Polygon(ILinearRing shell, ILinearRing[] holes)
            : base(Factory.CreatePolygon((N.LinearRing)Of(shell), holes.Select(h => (N.LinearRing)Of(h)).ToArray())) { }
        internal Polygon(N.Polygon polygon) : base(polygon) { }

        public ILinearRing ExteriorRing => new LinearRing(((N.Polygon)Nts).Shell);

        public ILinearRing[] Holes => ((N.Polygon)Nts).Holes.Select(h => (ILinearRing)new LinearRing(h)).ToArray();

        /// <summary>The point of the polygon's boundary nearest to <paramref name="c"/> (040's lag: how far a point lies from the edge).</summary>
        public Coordinate ClosestPoint(Coordinate c) =>
            Coordinate.FromNts(NetTopologySuite.Operation.Distance.DistanceOp.NearestPoints(Nts.Boundary, Factory.CreatePoint(c.ToNts()))[0]);
    }

    public class MultiPolygon : Geometry
    {
        public MultiPolygon(Polygon[] polygons) : base(Factory.CreateMultiPolygon(polygons.Select(p => (N.Polygon)p.Nts).ToArray())) { }

        /// <summary>The polygons of any geometry: a polygon becomes a one-part multipolygon.</summary>
        public MultiPolygon(IBasicGeometry geometry) : base(Polygons(Of(geometry))) { }
        internal MultiPolygon(N.MultiPolygon multiPolygon) : base(multiPolygon) { }

        private static N.MultiPolygon Polygons(N.Geometry geometry)
        {
            if (geometry is N.MultiPolygon multi) return multi;
            var parts = Enumerable.Range(0, geometry.NumGeometries).Select(geometry.GetGeometryN).OfType<N.Polygon>();
            return Factory.CreateMultiPolygon(parts.ToArray());
        }
    }

    public class MultiLineString : Geometry
    {
        public MultiLineString(IBasicLineString[] lines) : base(Factory.CreateMultiLineString(lines.Select(l => (N.LineString)Of(l)).ToArray())) { }
        internal MultiLineString(N.MultiLineString multiLine) : base(multiLine) { }
    }
}
