// Stand-in for the AutoCAD API (Autodesk.AutoCAD.EditorInput): the editor's prompts take their answers from the host's
// input (script, then standard input, a line each); WriteMessage prints.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.Host;

namespace Autodesk.AutoCAD.EditorInput
{
    public enum PromptStatus { None = 5000, Modeless = 5027, Other = 5028, OK = 5100, Keyword = -5005, Cancel = -5002, Error = -5001 }

    public class PromptResult
    {
        internal PromptResult(PromptStatus status, string text) { Status = status; StringResult = text; }
        public PromptStatus Status { get; }
        public string StringResult { get; }
    }
    public class PromptPointResult : PromptResult { internal PromptPointResult(PromptStatus s, string t, Point3d v) : base(s, t) { Value = v; } public Point3d Value { get; } }
    public class PromptDoubleResult : PromptResult { internal PromptDoubleResult(PromptStatus s, string t, double v) : base(s, t) { Value = v; } public double Value { get; } }
    public class PromptIntegerResult : PromptResult { internal PromptIntegerResult(PromptStatus s, string t, int v) : base(s, t) { Value = v; } public int Value { get; } }
    public class PromptEntityResult : PromptResult { internal PromptEntityResult(PromptStatus s, string t, ObjectId id, Point3d p) : base(s, t) { ObjectId = id; PickedPoint = p; } public ObjectId ObjectId { get; } public Point3d PickedPoint { get; } }
    public class PromptSelectionResult { internal PromptSelectionResult(PromptStatus s, SelectionSet v) { Status = s; Value = v; } public PromptStatus Status { get; } public SelectionSet Value { get; } }

    public class Keyword { internal Keyword(string g, string l, string d) { GlobalName = g; LocalName = l; DisplayName = d; } public string GlobalName { get; } public string LocalName { get; } public string DisplayName { get; } public bool Visible { get; set; } = true; public bool Enabled { get; set; } = true; }
    public class KeywordCollection : IEnumerable<Keyword>
    {
        readonly List<Keyword> list = new List<Keyword>();
        public void Add(string globalName) => Add(globalName, globalName, globalName);
        public void Add(string globalName, string localName) => Add(globalName, localName, localName);
        public void Add(string globalName, string localName, string displayName) => list.Add(new Keyword(globalName, localName, displayName));
        /// <summary>
        /// In this stub the visible and enabled arguments are ignored, so the keyword always stays
        /// visible and enabled; AutoCAD sets both on the keyword it adds.
        /// </summary>
        public void Add(string globalName, string localName, string displayName, bool visible, bool enabled) => Add(globalName, localName, displayName);
        public void Clear() => list.Clear();
        public int Count => list.Count;
        public string Default { get; set; }
        public Keyword this[int i] => list[i];
        public string GetDisplayString(bool showNoDefault) => Count == 0 ? "" : "[" + string.Join("/", list.Select(k => k.DisplayName)) + "]";
        /// <summary>The keyword that the answer names or abbreviates.</summary>
        internal string Match(string answer) => list.FirstOrDefault(k => k.LocalName.Equals(answer, StringComparison.OrdinalIgnoreCase))?.GlobalName
            ?? list.FirstOrDefault(k => answer.Length > 0 && k.LocalName.StartsWith(answer, StringComparison.OrdinalIgnoreCase))?.GlobalName;
        public IEnumerator<Keyword> GetEnumerator() => list.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    public abstract class PromptOptions
    {
        protected PromptOptions(string message) { Message = message; }
        protected PromptOptions(string messageAndKeywords, string globalKeywords) { Message = messageAndKeywords; foreach (var k in (globalKeywords ?? "").Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries)) Keywords.Add(k); }
        public string Message { get; set; }
        public KeywordCollection Keywords { get; } = new KeywordCollection();
        public bool AppendKeywordsToMessage { get; set; } = true;
        public bool IsReadOnly => false;
    }
    public abstract class PromptEditorOptions : PromptOptions
    {
        protected PromptEditorOptions(string m) : base(m) { }
        protected PromptEditorOptions(string m, string k) : base(m, k) { }
        public bool AllowNone { get; set; }
        public bool AllowArbitraryInput { get; set; }
    }
    public abstract class PromptCornerOptionsBase : PromptEditorOptions
    {
        protected PromptCornerOptionsBase(string m) : base(m) { }
        protected PromptCornerOptionsBase(string m, string k) : base(m, k) { }
        public Point3d BasePoint { get; set; }
        public bool UseBasePoint { get; set; }
        public bool UseDashedLine { get; set; }
    }
    public class PromptPointOptions : PromptCornerOptionsBase { public PromptPointOptions(string m) : base(m) { } public PromptPointOptions(string m, string k) : base(m, k) { } }
    public class PromptCornerOptions : PromptCornerOptionsBase { public PromptCornerOptions(string m, Point3d basePoint) : base(m) { BasePoint = basePoint; UseBasePoint = true; } }
    public abstract class PromptNumericalOptions : PromptEditorOptions
    {
        protected PromptNumericalOptions(string m) : base(m) { }
        protected PromptNumericalOptions(string m, string k) : base(m, k) { }
        public bool AllowZero { get; set; } = true;
        public bool AllowNegative { get; set; } = true;
        public bool UseDefaultValue { get; set; }
    }
    public class PromptDoubleOptions : PromptNumericalOptions
    {
        public PromptDoubleOptions(string m) : base(m) { }
        public PromptDoubleOptions(string m, string k) : base(m, k) { }
        double dflt;
        public double DefaultValue { get => dflt; set { dflt = value; UseDefaultValue = true; } }
    }
    public class PromptDistanceOptions : PromptDoubleOptions
    {
        public PromptDistanceOptions(string m) : base(m) { }
        public PromptDistanceOptions(string m, string k) : base(m, k) { }
        public Point3d BasePoint { get; set; }
        public bool UseBasePoint { get; set; }
        public bool UseDashedLine { get; set; }
    }
    public class PromptAngleOptions : PromptDoubleOptions { public PromptAngleOptions(string m) : base(m) { } public Point3d BasePoint { get; set; } public bool UseBasePoint { get; set; } }
    public class PromptIntegerOptions : PromptNumericalOptions
    {
        public PromptIntegerOptions(string m) : base(m) { }
        public PromptIntegerOptions(string m, string k) : base(m, k) { }
        public PromptIntegerOptions(string m, string k, int lower, int upper) : base(m, k) { LowerLimit = lower; UpperLimit = upper; }
        int dflt;
        public int DefaultValue { get => dflt; set { dflt = value; UseDefaultValue = true; } }
        public int LowerLimit { get; set; } = int.MinValue;
        public int UpperLimit { get; set; } = int.MaxValue;
    }
    public class PromptStringOptions : PromptEditorOptions
    {
        public PromptStringOptions(string m) : base(m) { }
        public bool AllowSpaces { get; set; }
        public string DefaultValue { get; set; } = "";
        public bool UseDefaultValue { get; set; }
    }
    public class PromptKeywordOptions : PromptEditorOptions
    {
        public PromptKeywordOptions(string m) : base(m) { }
        public PromptKeywordOptions(string m, string k) : base(m, k) { }
    }
    public class PromptEntityOptions : PromptEditorOptions
    {
        readonly List<Type> allowed = new List<Type>();
        public PromptEntityOptions(string m) : base(m) { }
        public PromptEntityOptions(string m, string k) : base(m, k) { }
        public string RejectMessage { get; private set; }
        public void SetRejectMessage(string message) { RejectMessage = message; }
        /// <summary>
        /// In this stub exactMatch is ignored, so subclasses of the type always pass. AutoCAD, when
        /// exactMatch is true, accepts only that exact class.
        /// </summary>
        public void AddAllowedClass(Type type, bool exactMatch) => allowed.Add(type);
        internal bool Allows(object o) => allowed.Count == 0 || allowed.Any(t => t.IsInstanceOfType(o));
    }
    public class PromptSelectionOptions
    {
        public string MessageForAdding { get; set; } = "Select objects";
        public bool SingleOnly { get; set; }
        public bool SinglePickInSpace { get; set; }
        public bool AllowDuplicates { get; set; }
        public KeywordCollection Keywords { get; } = new KeywordCollection();
        public bool PrepareOptionalDetails { get; set; }
    }

    public enum SelectionMethod { Unavailable = -1, NonGraphical = 0, PickPoint = 1, Window = 2, Crossing = 3, Fence = 4, SubEntity = 5, Pick = PickPoint }

    public class SelectedObject
    {
        internal SelectedObject(ObjectId id, SelectionMethod m) { ObjectId = id; SelectionMethod = m; }
        public ObjectId ObjectId { get; }
        public SelectionMethod SelectionMethod { get; }
    }

    public class SelectionSet : IEnumerable<SelectedObject>
    {
        readonly List<SelectedObject> items;
        internal SelectionSet(IEnumerable<SelectedObject> items) { this.items = items.ToList(); }
        public static SelectionSet FromObjectIds(ObjectId[] ids) => new SelectionSet(ids.Select(i => new SelectedObject(i, SelectionMethod.NonGraphical)));
        public int Count => items.Count;
        public SelectedObject this[int index] => items[index];
        public ObjectId[] GetObjectIds() => items.Select(i => i.ObjectId).ToArray();
        public IEnumerator<SelectedObject> GetEnumerator() => items.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    /// <summary>Matches entities against DXF group filters: 0 type, 2 block name, 8 layer, 39 thickness, 62 colour, 70 flags (closed or open), 90 vertex count (lightweight polylines), 1001 XData application, -4 operators &lt;OR &lt;AND &lt;NOT.</summary>
    public class SelectionFilter
    {
        readonly TypedValue[] values;
        public SelectionFilter(TypedValue[] value) { values = value; }
        public TypedValue[] GetFilter() => values;
        internal bool Matches(Entity e) { int i = 0; return All(e, ref i, null); }
        bool All(Entity e, ref int i, string end)
        {
            bool ok = true;
            while (i < values.Length)
            {
                var v = values[i++];
                if (v.TypeCode == -4)
                {
                    string op = ((string)v.Value).Trim().ToUpperInvariant();
                    if (op.EndsWith(">")) return ok;
                    var results = new List<bool>();
                    int start = i;
                    while (i < values.Length && !(values[i].TypeCode == -4 && ((string)values[i].Value).Trim().EndsWith(">")))
                    {
                        int before = i;
                        if (values[i].TypeCode == -4) results.Add(All(e, ref i, ">"));
                        else { results.Add(One(e, values[i])); i++; }
                    }
                    i++;
                    bool r = op == "<OR" ? results.Any(x => x) : op == "<NOT" ? !results.All(x => x) : op == "<XOR" ? results.Count(x => x) == 1 : results.All(x => x);
                    ok &= r;
                    if (end != null) return ok;
                }
                else ok &= One(e, v);
            }
            return ok;
        }
        static bool One(Entity e, TypedValue v)
        {
            switch (v.TypeCode)
            {
                case 0: return Wild(e.GetRXClass().DxfName, (string)v.Value);
                case 8: return Wild(e.Layer, (string)v.Value);
                case 2: return e is BlockReference b && Wild(b.Name, (string)v.Value);
                case 62: return e.ColorIndex == Convert.ToInt32(v.Value);
                case 39: return e.GetType().GetProperty("Thickness")?.GetValue(e) is double t && t == Convert.ToDouble(v.Value);
                case 90: return e is Polyline p && p.NumberOfVertices == Convert.ToInt32(v.Value);
                case 70: return e is Curve c && ((Convert.ToInt32(v.Value) & 1) == 1) == c.Closed;
                case 1001: return e.XData?.AsArray().Any(t => t.TypeCode == 1001 && Wild((string)t.Value, (string)v.Value)) == true;
                case 67: return Convert.ToInt32(v.Value) == 0 ? e.BlockName != BlockTableRecord.PaperSpace : e.BlockName == BlockTableRecord.PaperSpace;
                case 410: return Wild("Model", (string)v.Value);
                default: return true;
            }
        }
        static bool Wild(string s, string pattern) => pattern.Split(',').Any(p =>
            System.Text.RegularExpressions.Regex.IsMatch(s, "^" + System.Text.RegularExpressions.Regex.Escape(p.Trim()).Replace("\\*", ".*").Replace("\\?", ".").Replace("\\#", "[0-9]").Replace("@", "[A-Za-z]") + "$", System.Text.RegularExpressions.RegexOptions.IgnoreCase));
    }

    public class Editor
    {
        readonly Document doc;
        ObjectId[] implied = new ObjectId[0], previous = new ObjectId[0];
        internal Editor(Document d) { doc = d; }
        public Document Document => doc;
        public Matrix3d CurrentUserCoordinateSystem { get; set; } = Matrix3d.Identity;
        public ObjectId ActiveViewportId => ((ViewportTable)doc.Database.ViewportTableId.obj).First();

        public void WriteMessage(string message)
        {
            if (string.IsNullOrEmpty(message)) return;
            Console.Write(message);
            Console.Out.Flush();
            CommandLine.midLine = !message.EndsWith("\n");
        }
        public void WriteMessage(string message, params object[] parameter) => WriteMessage(parameter == null || parameter.Length == 0 ? message : string.Format(message, parameter));

        static string Message(PromptOptions o) => o.Message + (o.AppendKeywordsToMessage && o.Keywords.Count > 0 && !o.Message.Contains("[") ? " " + o.Keywords.GetDisplayString(true) : "");
        /// <summary>Reads one answer; null when the input has ended.</summary>
        string Ask(string prompt) => CommandLine.Answer(prompt);

        static bool TryPoint(string s, out Point3d p)
        {
            p = default;
            var parts = s.Split(',');
            if (parts.Length < 2 || parts.Length > 3) return false;
            var v = new double[3];
            for (int i = 0; i < parts.Length; i++) if (!double.TryParse(parts[i].Trim(), NumberStyles.Float, CultureInfo.InvariantCulture, out v[i])) return false;
            p = new Point3d(v[0], v[1], v[2]);
            return true;
        }

        public PromptPointResult GetPoint(string message) => GetPoint(new PromptPointOptions(message));
        public PromptPointResult GetPoint(PromptPointOptions options)
        {
            while (true)
            {
                string a = Ask(Message(options));
                if (a == null) return new PromptPointResult(PromptStatus.Cancel, "", default);
                if (a == "") { if (options.AllowNone) return new PromptPointResult(PromptStatus.None, "", default); continue; }
                if (a.StartsWith("@") && TryPoint(a.Substring(1), out var d) && options.UseBasePoint) return new PromptPointResult(PromptStatus.OK, "", options.BasePoint + d.GetAsVector());
                if (TryPoint(a, out var p)) { Hover(p); return new PromptPointResult(PromptStatus.OK, "", p); }
                var k = options.Keywords.Match(a);
                if (k != null) return new PromptPointResult(PromptStatus.Keyword, k, default);
                if (options.AllowArbitraryInput) return new PromptPointResult(PromptStatus.Keyword, a, default);
                WriteMessage("\nInvalid point.");
            }
        }
        /// <summary>The console host's cursor is at each point typed: the point monitor's handlers see it there, and the
        /// tooltip they add is written out.</summary>
        void Hover(Point3d p)
        {
            var e = new PointMonitorEventArgs { Context = new InputPointContext { PointComputed = true, ComputedPoint = p, DrawContext = new Autodesk.AutoCAD.GraphicsInterface.ViewportDraw { Viewport = new Autodesk.AutoCAD.GraphicsInterface.Viewport() } } };
            PointMonitor?.Invoke(this, e);
            if (e.toolTip != "") WriteMessage("\nTooltip: " + e.toolTip);
        }
        public PromptPointResult GetCorner(string message, Point3d basePoint) => GetPoint(new PromptPointOptions(message));
        /// <summary>
        /// Only the message is kept here; the base point, keywords and AllowNone of the options are
        /// dropped. AutoCAD honours them at the corner prompt.
        /// </summary>
        public PromptPointResult GetCorner(PromptCornerOptions options) => GetPoint(new PromptPointOptions(options.Message));

        PromptDoubleResult Number(PromptNumericalOptions o, double dflt, bool useDflt, Func<string, double?> parse)
        {
            while (true)
            {
                string a = Ask(Message(o) + (useDflt ? " <" + dflt.ToString(CultureInfo.InvariantCulture) + ">" : ""));
                if (a == null) return new PromptDoubleResult(PromptStatus.Cancel, "", 0);
                if (a == "") { if (useDflt) return new PromptDoubleResult(PromptStatus.OK, "", dflt); if (o.AllowNone) return new PromptDoubleResult(PromptStatus.None, "", 0); continue; }
                var v = parse(a);
                if (v != null)
                {
                    if (v == 0 && !o.AllowZero) { WriteMessage("\nValue must be nonzero."); continue; }
                    if (v < 0 && !o.AllowNegative) { WriteMessage("\nValue must be positive."); continue; }
                    return new PromptDoubleResult(PromptStatus.OK, "", v.Value);
                }
                var k = o.Keywords.Match(a);
                if (k != null) return new PromptDoubleResult(PromptStatus.Keyword, k, 0);
                if (o.AllowArbitraryInput) return new PromptDoubleResult(PromptStatus.Keyword, a, 0);
                WriteMessage("\nRequires numeric value.");
            }
        }
        static double? Real(string a) => double.TryParse(a, NumberStyles.Float, CultureInfo.InvariantCulture, out var d) ? d : (double?)null;
        public PromptDoubleResult GetDouble(string message) => GetDouble(new PromptDoubleOptions(message));
        public PromptDoubleResult GetDouble(PromptDoubleOptions o) => Number(o, o.DefaultValue, o.UseDefaultValue, Real);
        public PromptDoubleResult GetDistance(string message) => GetDistance(new PromptDistanceOptions(message));
        /// <summary>A distance typed as a number, or as a second point from the base point.</summary>
        public PromptDoubleResult GetDistance(PromptDistanceOptions o) => Number(o, o.DefaultValue, o.UseDefaultValue,
            a => Real(a) ?? (o.UseBasePoint && TryPoint(a, out var p) ? o.BasePoint.DistanceTo(p) : (double?)null));
        public PromptDoubleResult GetAngle(string message) => GetAngle(new PromptAngleOptions(message));
        public PromptDoubleResult GetAngle(PromptAngleOptions o) => Number(o, o.DefaultValue, o.UseDefaultValue, a => Real(a) * Math.PI / 180);
        public PromptIntegerResult GetInteger(string message) => GetInteger(new PromptIntegerOptions(message));
        public PromptIntegerResult GetInteger(PromptIntegerOptions o)
        {
            while (true)
            {
                var r = Number(o, o.DefaultValue, o.UseDefaultValue, a => int.TryParse(a, out var i) ? i : (double?)null);
                if (r.Status == PromptStatus.OK && (r.Value < o.LowerLimit || r.Value > o.UpperLimit)) { WriteMessage("\nValue out of range."); continue; }
                return new PromptIntegerResult(r.Status, r.StringResult, (int)r.Value);
            }
        }
        public PromptResult GetString(string message) => GetString(new PromptStringOptions(message));
        public PromptResult GetString(PromptStringOptions o)
        {
            string a = Ask(o.Message + (o.UseDefaultValue ? " <" + o.DefaultValue + ">" : ""));
            if (a == null) return new PromptResult(PromptStatus.Cancel, "");
            if (a == "" && o.UseDefaultValue) a = o.DefaultValue;
            if (!o.AllowSpaces && a.Contains(" ")) a = a.Substring(0, a.IndexOf(' '));
            return new PromptResult(PromptStatus.OK, a);
        }
        public PromptResult GetKeywords(string message, params string[] globalKeywords)
        {
            var o = new PromptKeywordOptions(message);
            foreach (var k in globalKeywords) o.Keywords.Add(k);
            return GetKeywords(o);
        }
        public PromptResult GetKeywords(PromptKeywordOptions o)
        {
            while (true)
            {
                string a = Ask(Message(o));
                if (a == null) return new PromptResult(PromptStatus.Cancel, "");
                if (a == "" && o.Keywords.Default != null) return new PromptResult(PromptStatus.OK, o.Keywords.Default);
                if (a == "" && o.AllowNone) return new PromptResult(PromptStatus.None, "");
                var k = o.Keywords.Match(a);
                if (k != null) return new PromptResult(PromptStatus.OK, k);
                if (o.AllowArbitraryInput) return new PromptResult(PromptStatus.OK, a);
                WriteMessage("\nInvalid option keyword.");
            }
        }

        /// <summary>The current space's entities on thawed layers (on layers that are also on, unless <paramref name="all"/>).</summary>
        IEnumerable<Entity> Space(bool all = false) => ((BlockTableRecord)doc.Database.CurrentSpaceId.obj).Select(id => id.obj).OfType<Entity>()
            .Where(e => !e.IsErased && !(((LayerTable)doc.Database.LayerTableId.obj)[e.Layer].obj is LayerTableRecord l && (l.IsFrozen || (l.IsOff && !all))));
        /// <summary>The entity nearest to the point within the pick box (a hundredth of the drawing's size), among those
        /// that pass the filter.</summary>
        Entity Pick(Point3d p, SelectionFilter filter = null)
        {
            var all = Space().Where(e => filter == null || filter.Matches(e)).ToList();
            if (all.Count == 0) return null;
            var db = doc.Database;
            double box = Math.Max(1e-3, db.Extmin.DistanceTo(db.Extmax) / 100);
            var pt = Geo.Factory.CreatePoint(new NetTopologySuite.Geometries.Coordinate(p.X, p.Y));
            var best = all.Select(e => (e, d: Geo.Shape(e, false).Distance(pt))).OrderBy(x => x.d).First();
            return best.d <= box ? best.e : null;
        }
        IEnumerable<Entity> InWindow(Point3d a, Point3d b, bool crossing)
        {
            var w = Geo.Factory.ToGeometry(new NetTopologySuite.Geometries.Envelope(a.X, b.X, a.Y, b.Y));
            return Space().Where(e => crossing ? w.Intersects(Geo.Shape(e, false)) : w.Covers(Geo.Shape(e, false)));
        }
        PromptSelectionResult Result(IEnumerable<Entity> found, SelectionFilter filter, SelectionMethod how)
        {
            var ids = found.Where(e => filter == null || filter.Matches(e)).Select(e => e.ObjectId).Distinct().ToArray();
            if (ids.Length == 0) return new PromptSelectionResult(PromptStatus.Error, null);
            previous = ids;
            return new PromptSelectionResult(PromptStatus.OK, new SelectionSet(ids.Select(i => new SelectedObject(i, how))));
        }

        public PromptSelectionResult GetSelection() => GetSelection(new PromptSelectionOptions(), null);
        public PromptSelectionResult GetSelection(SelectionFilter filter) => GetSelection(new PromptSelectionOptions(), filter);
        public PromptSelectionResult GetSelection(PromptSelectionOptions options) => GetSelection(options, null);
        /// <summary>Answers: a point (picks), W or C then two corners, ALL, L (last), P (previous); an empty line ends.</summary>
        public PromptSelectionResult GetSelection(PromptSelectionOptions options, SelectionFilter filter)
        {
            if (implied.Length > 0) { var r = Result(implied.Select(i => (Entity)i.obj), filter, SelectionMethod.PickPoint); implied = new ObjectId[0]; return r; }
            var found = new List<Entity>();
            var picked = new Dictionary<Entity, Point3d>();
            while (true)
            {
                string a = Ask(options.MessageForAdding + ":");
                if (a == null) return new PromptSelectionResult(PromptStatus.Cancel, null);
                if (a == "") break;
                string u = a.ToUpperInvariant();
                if (u == "ALL") found.AddRange(Space(true));
                else if (u == "L") { var last = Space().LastOrDefault(); if (last != null) found.Add(last); }
                else if (u == "P") found.AddRange(previous.Where(i => !i.IsErased).Select(i => (Entity)i.obj));
                else if ((u == "W" || u == "C") && TryPoint(Ask("First corner:") ?? "", out var c1) && TryPoint(Ask("Opposite corner:") ?? "", out var c2))
                    found.AddRange(InWindow(c1, c2, u == "C"));
                else if (TryPoint(a, out var p)) { var e = Pick(p, filter); if (e != null) { found.Add(e); picked[e] = p; } else WriteMessage("\n0 found"); }
                else { var k = options.Keywords.Match(a); if (k == null) WriteMessage("\n*Invalid selection*"); }
                if (options.SingleOnly && found.Count > 0) break;
            }
            var res = Result(found, filter, SelectionMethod.PickPoint);
            return res.Status != PromptStatus.OK ? res : new PromptSelectionResult(PromptStatus.OK, new SelectionSet(res.Value.Select(o =>
                picked.TryGetValue((Entity)o.ObjectId.obj, out var q) ? new PickPointSelectedObject(o.ObjectId, q) : o)));
        }
        /// <summary>Every entity of the space, whatever its layer (as ssget "X").</summary>
        IEnumerable<Entity> Everything() => ((BlockTableRecord)doc.Database.CurrentSpaceId.obj).Select(id => id.obj).OfType<Entity>().Where(e => !e.IsErased);
        public PromptSelectionResult SelectAll() => Result(Everything(), null, SelectionMethod.NonGraphical);
        public PromptSelectionResult SelectAll(SelectionFilter filter) => Result(Everything(), filter, SelectionMethod.NonGraphical);
        public PromptSelectionResult SelectImplied() => implied.Length == 0 ? new PromptSelectionResult(PromptStatus.Error, null) : Result(implied.Select(i => (Entity)i.obj), null, SelectionMethod.PickPoint);
        public void SetImpliedSelection(ObjectId[] selectedObjects) { implied = selectedObjects ?? new ObjectId[0]; }
        public void SetImpliedSelection(SelectionSet selectionSet) => SetImpliedSelection(selectionSet?.GetObjectIds());
        public PromptSelectionResult SelectCrossingWindow(Point3d pt1, Point3d pt2) => Result(InWindow(pt1, pt2, true), null, SelectionMethod.Crossing);
        public PromptSelectionResult SelectCrossingWindow(Point3d pt1, Point3d pt2, SelectionFilter filter) => Result(InWindow(pt1, pt2, true), filter, SelectionMethod.Crossing);
        PromptSelectionResult ByShape(Point3dCollection pts, bool closed, bool crossing, SelectionFilter filter)
        {
            if (pts.Count < (closed ? 3 : 2)) return new PromptSelectionResult(PromptStatus.Error, null);
            var c = Geo.Coords(closed ? pts.Concat(new[] { pts[0] }) : pts);
            NetTopologySuite.Geometries.Geometry g = closed ? (NetTopologySuite.Geometries.Geometry)Geo.Factory.CreatePolygon(c) : Geo.Factory.CreateLineString(c);
            return Result(Space().Where(e => crossing ? g.Intersects(Geo.Shape(e, false)) : g.Covers(Geo.Shape(e, false))), filter, closed ? SelectionMethod.Window : SelectionMethod.Fence);
        }
        public PromptSelectionResult SelectCrossingPolygon(Point3dCollection polygon) => ByShape(polygon, true, true, null);
        public PromptSelectionResult SelectCrossingPolygon(Point3dCollection polygon, SelectionFilter filter) => ByShape(polygon, true, true, filter);
        public PromptSelectionResult SelectFence(Point3dCollection fence) => ByShape(fence, false, true, null);
        public PromptSelectionResult SelectFence(Point3dCollection fence, SelectionFilter filter) => ByShape(fence, false, true, filter);

        public PromptEntityResult GetEntity(string message) => GetEntity(new PromptEntityOptions(message));
        public PromptEntityResult GetEntity(PromptEntityOptions o)
        {
            while (true)
            {
                string a = Ask(Message(o));
                if (a == null) return new PromptEntityResult(PromptStatus.Cancel, "", ObjectId.Null, default);
                if (a == "") { if (o.AllowNone) return new PromptEntityResult(PromptStatus.None, "", ObjectId.Null, default); continue; }
                if (TryPoint(a, out var p))
                {
                    var e = Pick(p);
                    if (e == null) { WriteMessage("\nMissed, try again."); continue; }
                    if (!o.Allows(e)) { WriteMessage(o.RejectMessage ?? "\nInvalid object."); continue; }
                    return new PromptEntityResult(PromptStatus.OK, "", e.ObjectId, p);
                }
                var k = o.Keywords.Match(a);
                if (k != null) return new PromptEntityResult(PromptStatus.Keyword, k, ObjectId.Null, default);
            }
        }

        public ViewTableRecord GetCurrentView()
        {
            var db = doc.Database;
            var a = db.Extmin; var b = db.Extmax;
            if (a.X > b.X) return new ViewTableRecord { CenterPoint = Point2d.Origin, Height = 10, Width = 10 };
            return new ViewTableRecord { CenterPoint = new Point2d((a.X + b.X) / 2, (a.Y + b.Y) / 2), Height = Math.Max(b.Y - a.Y, 1e-6), Width = Math.Max(b.X - a.X, 1e-6) };
        }
        /// <summary>
        /// In this stub this and the view, regen and space-switching calls below do nothing. In
        /// AutoCAD they change the view or the active space, or redraw the screen.
        /// </summary>
        public void SetCurrentView(ViewTableRecord value) { }
        public void Regen() { }
        public void UpdateScreen() { }
        public void SwitchToModelSpace() { }
        public void SwitchToPaperSpace() { }
        /// <summary>Runs the command and its answers now, as typed input.</summary>
        public void Command(params object[] parameter) => CommandLine.RunNow(parameter);
        public event EventHandler<PointMonitorEventArgs> PointMonitor;
    }

    public class PointMonitorEventArgs : EventArgs
    {
        internal string toolTip = "";
        public void AppendToolTipText(string value) => toolTip += value;
        /// <summary>The point under the cursor (the console host's: the point typed at a point prompt).</summary>
        public InputPointContext Context { get; internal set; }
    }
}
