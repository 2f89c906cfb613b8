// Stand-in for the geometry of the RallaRia object model setup (RallaRia.CommonDataFramework.ObjectModel.Setup),
// written from its callers: points in latitude/longitude, multipoints, lines, polygons, raster grids,
// and the geometry that wraps one shape.
using System;
using System.Collections.Generic;
using System.Linq;
using RallaRia.CommonDataFramework.ObjectModel.Setup.Gis;
using RallaRia.Representation.RepresentationSystem;

namespace RallaRia.CommonDataFramework.ObjectModel.Setup
{
    public enum GeometryType
    {
        Empty,
        EmptyPolygon,
        Point,
        Multipoint,
        Line,
        LineString,
        MultiLineString,
        Polygon,
        MultiPolygon,
        Grid,
        RasterGrid,
        Raster,
        Shape
    }

    /// <summary>One shape and its kind.</summary>
    public class Geometry
    {
        public GeometryType GeometryType { get; set; }
        public Shape Shape { get; set; }
    }

    public abstract class Shape
    {
        public int? Id { get; set; }
        public bool IdSpecified { get; set; }

        protected abstract GeometryType GeometryType { get; }

        public Geometry ToGeometry() => new Geometry { GeometryType = GeometryType, Shape = this };
    }

    /// <summary>A position in degrees (WGS84), with an optional elevation and slope.</summary>
    public class Point : Shape
    {
        public Point()
        {
        }

        public Point(double longitude, double latitude)
        {
            Longitude = longitude;
            Latitude = latitude;
        }

        /// <summary>The point with no position (both coordinates NaN), as in well-known binary.</summary>
        public static Point EmptyPoint => new Point(double.NaN, double.NaN);

        public double Latitude { get; set; }
        public double Longitude { get; set; }
        public double? Elevation { get; set; }
        public bool ElevationSpecified { get; set; }
        public double? Slope { get; set; }
        public bool SlopeSpecified { get; set; }

        protected override GeometryType GeometryType => GeometryType.Point;

        /// <summary>The point in the UTM zone of its own longitude.</summary>
        public UtmPoint ToUtmPoint() => UtmProjection.ToUtm(Latitude, Longitude, UtmProjection.ZoneOf(Longitude));

        /// <summary>The point in the given UTM zone (the datum is always WGS84 here).</summary>
        public UtmPoint ToUtmPoint(object datum, int zone) => UtmProjection.ToUtm(Latitude, Longitude, zone);

        public override string ToString() => $"({Longitude}, {Latitude})";
    }

    public class MultiPoint : Shape
    {
        public List<Point> Points { get; set; } = new List<Point>();
        public DefinedTypeValue SignalType { get; set; }

        protected override GeometryType GeometryType => GeometryType.Multipoint;
    }

    /// <summary>Points that form an open line (a guidance curve, for example).</summary>
    public class MultiPointLine : MultiPoint
    {
        protected override GeometryType GeometryType => GeometryType.LineString;
    }

    public class Line : Shape
    {
        public Point Point1 { get; set; }
        public Point Point2 { get; set; }

        protected override GeometryType GeometryType => GeometryType.Line;
    }

    /// <summary>Outer rings and holes.</summary>
    public class Polygon : Shape
    {
        public List<MultiPoint> Exteriors { get; set; } = new List<MultiPoint>();
        public List<MultiPoint> Interiors { get; set; } = new List<MultiPoint>();

        protected override GeometryType GeometryType => GeometryType.Polygon;
    }

    public class MultiPolygon : Shape
    {
        public List<Polygon> Polygons { get; set; } = new List<Polygon>();

        protected override GeometryType GeometryType => GeometryType.MultiPolygon;
    }

    /// <summary>Columns of cells west to east, each column's cells south to north, from Origin (the south-west corner).</summary>
    public class RasterGrid : Shape
    {
        public Point Origin { get; set; }
        public int NumberOfColumns { get; set; }
        public int NumberOfRows { get; set; }
        public List<RasterGridColumn> Grid { get; set; } = new List<RasterGridColumn>();

        public IEnumerable<RasterGridColumn> EnumerableRasterGrid
        {
            get => Grid;
            set => Grid = value?.ToList();
        }

        protected override GeometryType GeometryType => GeometryType.RasterGrid;
    }

    public class RasterGridColumn
    {
        public int Id { get; set; }
        public List<RasterGridCell> Cells { get; set; } = new List<RasterGridCell>();
    }

    public class RasterGridCell
    {
        public int Id { get; set; }
        public Guid? ProductId { get; set; }
        public List<VariableNumber> Values { get; set; } = new List<VariableNumber>();
    }

    /// <summary>Minimum bounding rectangle, in degrees.</summary>
    public class MBR
    {
        public VariableNumber North { get; set; }
        public VariableNumber South { get; set; }
        public VariableNumber East { get; set; }
        public VariableNumber West { get; set; }
    }
}
