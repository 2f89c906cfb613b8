using System;
using System.Collections.Generic;
using System.Linq;
using Teltano.FieldData;

namespace Teltano.GeoAPI
{
    /// <summary>
    /// A feature: a geometry (Point, Line, Polygon or MultiPolygon) with its attributes.
    /// </summary>
    public class Feature
    {
        public List<Attribute> Attributes { get; set; } = new List<Attribute>();

        /// <summary>
        /// The base feature carries no geometry; each subclass overrides this.
        /// </summary>
        public virtual GeometryType GeometryType => GeometryType.Unspecified;

        /// <summary>The attribute of that name (case ignored), or null.</summary>
        public Attribute GetAttribute(string name)
        {
            // A null attribute list gives null instead of throwing; with duplicate names, the
            // first match wins.
            return Attributes?.Find(a => string.Equals(a.Name, name, StringComparison.OrdinalIgnoreCase));
        }

        /// <summary>A copy of the feature with its lat/long coordinates in UTM, or null when they can't be converted.</summary>
        public virtual Feature ToUTM() => null;

        /// <summary>
        /// Gives null when the list is null or any single point fails to convert, never a partial
        /// list.
        /// </summary>
        internal static List<FieldData.Point> Utm(List<FieldData.Point> points)
        {
            var utm = points?.ToUtm();
            return utm == null || utm.Any(p => p == null) ? null : utm;
        }
    }

    public class Point : Feature
    {
        /// <summary>
        /// X, Y and Z read and write through this instance, so replacing it replaces all three.
        /// </summary>
        public FieldData.Point point { get; set; } = new FieldData.Point();

        public double X { get => point.X; set => point.X = value; }
        public double Y { get => point.Y; set => point.Y = value; }
        public double? Z { get => point.Z; set => point.Z = value; }

        public override GeometryType GeometryType => GeometryType.Point;

        public override Feature ToUTM() => ToUtm();

        public Point ToUtm()
        {
            var utm = point?.ToUtm();
            // The copy shares the same attribute list, not a copy of it.
            return utm == null ? null : new Point { point = utm, Attributes = Attributes };
        }
    }

    public class Line : Feature
    {
        public List<FieldData.Point> Points { get; set; } = new List<FieldData.Point>();

        public override GeometryType GeometryType => GeometryType.Line;

        public override Feature ToUTM()
        {
            var utm = Utm(Points);
            return utm == null ? null : new Line { Points = utm, Attributes = Attributes };
        }
    }

    public class Ring
    {
        public List<FieldData.Point> Points { get; set; } = new List<FieldData.Point>();
    }

    public class Polygon : Feature
    {
        public List<FieldData.Point> OuterRing { get; set; } = new List<FieldData.Point>();
        public List<Ring> InnerRings { get; set; } = new List<Ring>();

        public override GeometryType GeometryType => GeometryType.Polygon;

        public override Feature ToUTM()
        {
            var outer = Utm(OuterRing);
            // Every inner ring is converted first, and one failed ring fails the whole polygon.
            var inner = InnerRings.Select(r => Utm(r.Points)).ToList();
            if (outer == null || inner.Contains(null))
                return null;
            return new Polygon { OuterRing = outer, InnerRings = inner.Select(p => new Ring { Points = p }).ToList(), Attributes = Attributes };
        }
    }

    public class MultiPolygon : Feature
    {
        public List<Polygon> Polygons { get; set; } = new List<Polygon>();

        public override GeometryType GeometryType => GeometryType.MultiPolygon;

        public override Feature ToUTM()
        {
            // A polygon that fails to convert becomes null here, and that makes the whole
            // multipolygon null.
            var polygons = Polygons.Select(p => p.ToUTM() as Polygon).ToList();
            return polygons.Contains(null) ? null : new MultiPolygon { Polygons = polygons, Attributes = Attributes };
        }
    }
}
