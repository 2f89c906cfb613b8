// Stand-in for AgGateway ADAPT: ApplicationDataModel.Shapes, written from its callers.
using System.Collections.Generic;
using AgGateway.ADAPT.ApplicationDataModel.Common;

namespace AgGateway.ADAPT.ApplicationDataModel.Shapes
{
    public enum ShapeTypeEnum { Point, MultiPoint, Line, LineString, MultiLineString, LinearRing, Polygon, MultiPolygon }

    public abstract class Shape
    {
        public int Id { get; set; }
        public List<ContextItem> ContextItems { get; set; } = new List<ContextItem>();
        public abstract ShapeTypeEnum Type { get; }
    }

    public class Point : Shape
    {
        public double X { get; set; }
        public double Y { get; set; }
        public double? Z { get; set; }
        public override ShapeTypeEnum Type => ShapeTypeEnum.Point;
    }

    public class MultiPoint : Shape
    {
        public List<Point> Points { get; set; } = new List<Point>();
        public override ShapeTypeEnum Type => ShapeTypeEnum.MultiPoint;
    }

    public class LineString : Shape
    {
        public List<Point> Points { get; set; } = new List<Point>();
        public override ShapeTypeEnum Type => ShapeTypeEnum.LineString;
    }

    public class MultiLineString : Shape
    {
        public List<LineString> LineStrings { get; set; } = new List<LineString>();
        public override ShapeTypeEnum Type => ShapeTypeEnum.MultiLineString;
    }

    public class LinearRing : Shape
    {
        public List<Point> Points { get; set; } = new List<Point>();
        public override ShapeTypeEnum Type => ShapeTypeEnum.LinearRing;
    }

    public class Polygon : Shape
    {
        public LinearRing ExteriorRing { get; set; }
        public List<LinearRing> InteriorRings { get; set; } = new List<LinearRing>();
        public override ShapeTypeEnum Type => ShapeTypeEnum.Polygon;
    }

    public class MultiPolygon : Shape
    {
        public List<Polygon> Polygons { get; set; } = new List<Polygon>();
        public override ShapeTypeEnum Type => ShapeTypeEnum.MultiPolygon;
    }

    public class BoundingBox
    {
        public Representations.NumericRepresentationValue MinX { get; set; }
        public Representations.NumericRepresentationValue MinY { get; set; }
        public Representations.NumericRepresentationValue MaxX { get; set; }
        public Representations.NumericRepresentationValue MaxY { get; set; }
    }
}
