// Stand-in for the AutoCAD API (Autodesk.AutoCAD.DatabaseServices): text, hatch and block entities of the in-memory drawing.
using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.Runtime;
using AcException = Autodesk.AutoCAD.Runtime.Exception;

namespace Autodesk.AutoCAD.DatabaseServices
{
    public enum TextHorizontalMode { TextLeft = 0, TextCenter = 1, TextRight = 2, TextAlign = 3, TextMid = 4, TextFit = 5 }
    public enum TextVerticalMode { TextBase = 0, TextBottom = 1, TextVerticalMid = 2, TextTop = 3 }
    public enum AttachmentPoint { TopLeft = 1, TopCenter = 2, TopRight = 3, MiddleLeft = 4, MiddleCenter = 5, MiddleRight = 6, BottomLeft = 7, BottomCenter = 8, BottomRight = 9, BaseLeft = 10, BaseCenter = 11, BaseRight = 12 }

    public class DBText : Entity
    {
        public string TextString { get; set; } = "";
        public Point3d Position { get; set; }
        public Point3d AlignmentPoint { get; set; }
        public double Height { get; set; } = 2.5;
        public double WidthFactor { get; set; } = 1;
        public double Rotation { get; set; }
        public double Oblique { get; set; }
        public TextHorizontalMode HorizontalMode { get; set; }
        public TextVerticalMode VerticalMode { get; set; }
        public AttachmentPoint Justify { get; set; } = AttachmentPoint.BaseLeft;
        public ObjectId TextStyleId { get; set; }
        public Vector3d Normal { get; set; } = Vector3d.ZAxis;
        /// <summary>
        /// Does nothing in this stub, unlike AutoCAD, where it recomputes the points of justified
        /// text, so Position and AlignmentPoint stay as set.
        /// </summary>
        public void AdjustAlignment(Database db) { }
        bool Aligned => HorizontalMode != TextHorizontalMode.TextLeft || VerticalMode != TextVerticalMode.TextBase;
        /// <summary>Corners of the text box, at 0.8 of the height per character.</summary>
        internal override IEnumerable<Point3d> Points()
        {
            var o = Aligned ? AlignmentPoint : Position;
            double w = TextString.Length * Height * 0.8 * WidthFactor;
            double dx = HorizontalMode == TextHorizontalMode.TextCenter || HorizontalMode == TextHorizontalMode.TextMid ? -w / 2 : HorizontalMode == TextHorizontalMode.TextRight ? -w : 0;
            double dy = VerticalMode == TextVerticalMode.TextVerticalMid || HorizontalMode == TextHorizontalMode.TextMid ? -Height / 2 : VerticalMode == TextVerticalMode.TextTop ? -Height : 0;
            var m = Matrix3d.Rotation(Rotation, Vector3d.ZAxis, o);
            foreach (var (x, y) in new[] { (dx, dy), (dx + w, dy), (dx + w, dy + Height), (dx, dy + Height) })
                yield return new Point3d(o.X + x, o.Y + y, o.Z).TransformBy(m);
        }
        public override void TransformBy(Matrix3d m)
        {
            var d = new Point3d(Math.Cos(Rotation), Math.Sin(Rotation), 0).TransformBy(m) - Point3d.Origin.TransformBy(m);
            Position = Position.TransformBy(m); AlignmentPoint = AlignmentPoint.TransformBy(m);
            Rotation = Math.Atan2(d.Y, d.X); Height *= d.Length;
        }
        internal override IEnumerable<string> ListLines()
        {
            foreach (var l in base.ListLines()) yield return l;
            yield return string.Format("{0,26}{1}", "Text ", TextString);
            yield return string.Format("{0,26}{1}", "Start point, ", Xyz(Position));
            yield return string.Format("{0,26}{1}", "height ", Num(Height));
        }
    }

    public class AttributeDefinition : DBText
    {
        public string Tag { get; set; } = "";
        public string Prompt { get; set; } = "";
        public bool Constant { get; set; }
        public bool Invisible { get; set; }
        public int FieldLength { get; set; }
    }

    public class AttributeReference : DBText
    {
        public string Tag { get; set; } = "";
        public bool Invisible { get; set; }
        public int FieldLength { get; set; }
        /// <summary>
        /// Does nothing in this stub, unlike AutoCAD, where it applies the block transform to the
        /// attribute.
        /// </summary>
        public void SetAttributeFromBlock(Matrix3d blockTransform) { }
        /// <summary>
        /// Copies only some properties in this stub, and Height and Rotation are not scaled or
        /// rotated by the transform as they are in AutoCAD.
        /// </summary>
        public void SetAttributeFromBlock(AttributeDefinition definition, Matrix3d blockTransform)
        {
            Tag = definition.Tag; TextString = definition.TextString; Height = definition.Height; Rotation = definition.Rotation;
            Position = definition.Position.TransformBy(blockTransform); AlignmentPoint = definition.AlignmentPoint.TransformBy(blockTransform);
            HorizontalMode = definition.HorizontalMode; VerticalMode = definition.VerticalMode; Layer = definition.Layer;
        }
    }

    public class MText : Entity
    {
        public string Contents { get; set; } = "";
        public string Text => Contents;
        public Point3d Location { get; set; }
        public double TextHeight { get; set; } = 2.5;
        public double Width { get; set; }
        public double Height { get; set; }
        public double Rotation { get; set; }
        public AttachmentPoint Attachment { get; set; } = AttachmentPoint.TopLeft;
        public ObjectId TextStyleId { get; set; }
        public Vector3d Normal { get; set; } = Vector3d.ZAxis;
        public double ActualHeight => TextHeight * Math.Max(1, Contents.Split(new[] { "\\P", "\n" }, StringSplitOptions.None).Length) * 1.6;
        public double ActualWidth => Width > 0 ? Width : Contents.Split(new[] { "\\P", "\n" }, StringSplitOptions.None).Max(l => l.Length) * TextHeight * 0.8;
        internal override IEnumerable<Point3d> Points()
        {
            double w = ActualWidth, h = ActualHeight;
            int a = (int)Attachment - 1;
            double dx = -(a % 3) * w / 2, dy = (a / 3 % 3) * h / 2 - h;
            var m = Matrix3d.Rotation(Rotation, Vector3d.ZAxis, Location);
            foreach (var (x, y) in new[] { (dx, dy), (dx + w, dy), (dx + w, dy + h), (dx, dy + h) })
                yield return new Point3d(Location.X + x, Location.Y + y, Location.Z).TransformBy(m);
        }
        /// <summary>
        /// Only moves Location in this stub, while AutoCAD also rotates and scales MText.
        /// </summary>
        public override void TransformBy(Matrix3d m) { Location = Location.TransformBy(m); }
        internal override IEnumerable<string> ListLines()
        {
            foreach (var l in base.ListLines()) yield return l;
            yield return string.Format("{0,26}{1}", "Location: ", Xyz(Location));
            yield return string.Format("{0,26}{1}", "Contents: ", Contents);
        }
    }

    public class Solid : Entity
    {
        readonly Point3d[] p = new Point3d[4];
        public Solid() { }
        public Solid(Point3d a, Point3d b, Point3d c) : this(a, b, c, c) { }
        public Solid(Point3d a, Point3d b, Point3d c, Point3d d) { p[0] = a; p[1] = b; p[2] = c; p[3] = d; }
        public Point3d GetPointAt(short index) => p[index];
        public void SetPointAt(short index, Point3d value) => p[index] = value;
        internal override IEnumerable<Point3d> Points() => p;
        public override void TransformBy(Matrix3d m) { for (int i = 0; i < 4; i++) p[i] = p[i].TransformBy(m); }
    }

    public enum HatchPatternType { UserDefined = 0, PreDefined = 1, CustomDefined = 2 }
    [Flags] public enum HatchLoopTypes { Default = 0, External = 1, Polyline = 2, Derived = 4, Textbox = 8, Outermost = 16, NotClosed = 32, SelfIntersecting = 64, TextIsland = 128, Duplicate = 256 }
    public enum HatchStyle { Normal = 0, Outer = 1, Ignore = 2 }

    /// <summary>A hatch over the areas its loops (boundary entities) enclose.</summary>
    public class Hatch : Entity
    {
        internal List<ObjectId[]> loops = new List<ObjectId[]>();
        internal override DBObject Snapshot() { var s = (Hatch)base.Snapshot(); s.loops = new List<ObjectId[]>(loops); return s; }
        public string PatternName { get; private set; } = "SOLID";
        public HatchPatternType PatternType { get; private set; } = HatchPatternType.PreDefined;
        public double PatternScale { get; set; } = 1;
        public double PatternAngle { get; set; }
        public bool Associative { get; set; }
        public HatchStyle HatchStyle { get; set; }
        public Vector3d Normal { get; set; } = Vector3d.ZAxis;
        public double Elevation { get; set; }
        public int NumberOfLoops => loops.Count;
        public void SetHatchPattern(HatchPatternType type, string name) { PatternType = type; PatternName = name; }
        public void AppendLoop(HatchLoopTypes type, ObjectIdCollection ids) => loops.Add(ids.ToArray());
        /// <summary>
        /// Does nothing in this stub, unlike AutoCAD, where it builds the pattern geometry.
        /// </summary>
        public void EvaluateHatch(bool underEstimateNumLines) { }
        /// <summary>Area of the outer loops less the inner ones (an inner loop lies inside another).</summary>
        public double Area
        {
            get
            {
                var polys = loops.Select(l => Geo.Factory.CreatePolygon(Geo.Coords(l.SelectMany(id => ((Entity)id.obj).Points()).Concat(new[] { ((Entity)l[0].obj).Points().First() })))).ToList();
                NetTopologySuite.Geometries.Geometry g = Geo.Factory.CreateGeometryCollection();
                foreach (var p in polys) g = g.SymmetricDifference(p);
                return g.Area;
            }
        }
        internal override IEnumerable<Point3d> Points() => loops.SelectMany(l => l).SelectMany(id => ((Entity)id.obj).Points());
        /// <summary>
        /// Leaves the hatch unchanged in this stub, unlike AutoCAD, which transforms it.
        /// </summary>
        public override void TransformBy(Matrix3d m) { }
    }

    public class BlockReference : Entity
    {
        public BlockReference(Point3d position, ObjectId blockTableRecord) { Position = position; BlockTableRecord = blockTableRecord; }
        public Point3d Position { get; set; }
        public ObjectId BlockTableRecord { get; set; }
        public string Name => (BlockTableRecord.obj as BlockTableRecord)?.Name ?? "";
        public double Rotation { get; set; }
        public Scale3d ScaleFactors { get; set; } = new Scale3d(1);
        public Vector3d Normal { get; set; } = Vector3d.ZAxis;
        public AttributeCollection AttributeCollection { get; } = new AttributeCollection();
        public Matrix3d BlockTransform => Matrix3d.Displacement(Position.GetAsVector()) * Matrix3d.Rotation(Rotation, Vector3d.ZAxis, Point3d.Origin)
            * new Matrix3d(new double[] { ScaleFactors.X, 0, 0, 0, 0, ScaleFactors.Y, 0, 0, 0, 0, ScaleFactors.Z, 0, 0, 0, 0, 1 })
            * Matrix3d.Displacement(-((BlockTableRecord.obj as BlockTableRecord)?.Origin ?? Point3d.Origin).GetAsVector());
        internal override IEnumerable<Point3d> Points()
        {
            var m = BlockTransform;
            var inner = (BlockTableRecord.obj as BlockTableRecord)?.Select(id => id.obj).OfType<Entity>().SelectMany(e => e.Points()).Select(p => p.TransformBy(m)).ToList();
            return inner != null && inner.Count > 0 ? inner : new List<Point3d> { Position };
        }
        public override void TransformBy(Matrix3d m)
        {
            var d = new Point3d(Math.Cos(Rotation), Math.Sin(Rotation), 0).TransformBy(m) - Point3d.Origin.TransformBy(m);
            Position = Position.TransformBy(m); Rotation = Math.Atan2(d.Y, d.X);
        }
        internal override IEnumerable<string> ListLines()
        {
            foreach (var l in base.ListLines()) yield return l;
            yield return string.Format("{0,26}{1}", "Block Name: ", "\"" + Name + "\"");
            yield return string.Format("{0,26}{1}", "at point, ", Xyz(Position));
        }
    }

    public class AttributeCollection : IEnumerable<ObjectId>
    {
        readonly List<ObjectId> ids = new List<ObjectId>();
        internal BlockReference owner;
        public int Count => ids.Count;
        public ObjectId this[int index] => ids[index];
        public ObjectId AppendAttribute(AttributeReference attribute)
        {
            var id = attribute.Database == null && HostApplicationServices.WorkingDatabase != null ? HostApplicationServices.WorkingDatabase.Register(attribute) : attribute.ObjectId;
            ids.Add(id);
            return id;
        }
        public IEnumerator<ObjectId> GetEnumerator() => ids.GetEnumerator();
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() => GetEnumerator();
    }
}
