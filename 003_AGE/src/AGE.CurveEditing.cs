// Curve editing: engine members, dialogs, result holders and AUTOCAD helpers.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using System.Windows.Forms;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using NetTopologySuite.Geometries;
using NetTopologySuite.Operation.Buffer;
using Coordinate = NetTopologySuite.Geometries.Coordinate;
using Point = NetTopologySuite.Geometries.Point;
using Polyline = Autodesk.AutoCAD.DatabaseServices.Polyline;
using SelectionFilter = Autodesk.AutoCAD.EditorInput.SelectionFilter;

namespace AGE
{
    public static partial class AGENGINE
    {
        public static ARC2SEG_RET _arc2segRet = new ARC2SEG_RET();
        public static BEZIER_RET _bezierRet = new BEZIER_RET();
        public static SIMPLIFY_RET _simplifyRet = new SIMPLIFY_RET();
        public static SMOOTHING_RET _smoothingRet = new SMOOTHING_RET();
        public static SPACING_RET _spacingRet = new SPACING_RET();
        /// <summary>
        /// An arc as chords: from ANGINI to ANGFIN (radians), counter-clockwise when CCW, clockwise otherwise, in equal
        /// steps of about step radians; the number of chords is sweep/step rounded up from the fraction round (0.5 =
        /// to the nearest), at least one. Both ends are on the arc.
        /// </summary>
        public static List<Coordinate> AGE_ARC2SEGS(AGE_GEOMETRY arc, double step, double round)
        {
            double sweep = arc.CCW ? arc.ANGFIN - arc.ANGINI : arc.ANGINI - arc.ANGFIN;
            while (sweep <= 0) sweep += 2 * Math.PI;
            while (sweep > 2 * Math.PI) sweep -= 2 * Math.PI;
            int n = Math.Max(1, (int)Math.Floor(sweep / step + round));
            double dir = arc.CCW ? 1 : -1;
            var res = new List<Coordinate>();
            for (int i = 0; i <= n; i++) res.Add(PolarPoint(arc.CENTRO, arc.ANGINI + dir * sweep * i / n, arc.RAIO));
            return res;
        }

        /// <summary>
        /// Tangent-continuous cubic Bézier pieces through the knots: each knot's handles lie along the direction from its
        /// previous to its next knot, tension times the length of the piece they shape (0 = the polyline itself). A knot
        /// list whose last knot is its first is closed and smooth there too. Each piece is sampled in 10 steps, or, with
        /// ctrlSpc, in steps of about vtxSpc along its chord.
        /// </summary>
        public static List<Coordinate> AGE_BEZIER_CURVE(List<Coordinate> knots, double tension, bool ctrlSpc, double vtxSpc)
        {
            var k = RemoveRepeated(knots);
            if (k.Count < 3) return k;
            bool closed = k[0].Equals2D(k[k.Count - 1]);
            int last = k.Count - 1;
            Coordinate Prev(int i) => i > 0 ? k[i - 1] : closed ? k[last - 1] : k[0];
            Coordinate Next(int i) => i < last ? k[i + 1] : closed ? k[1] : k[last];
            Coordinate Handle(int i, double len, double sign)
            {
                Coordinate a = Prev(i), b = Next(i);
                double d = a.Distance(b);
                return d == 0 ? k[i].Copy() : new Coordinate(k[i].X + sign * tension * len * (b.X - a.X) / d, k[i].Y + sign * tension * len * (b.Y - a.Y) / d);
            }
            var res = new List<Coordinate> { k[0].Copy() };
            for (int i = 0; i < last; i++)
            {
                double len = k[i].Distance(k[i + 1]);
                Coordinate p0 = k[i], p1 = Handle(i, len, 1), p2 = Handle(i + 1, len, -1), p3 = k[i + 1];
                int n = ctrlSpc && vtxSpc > 0 ? Math.Max(1, (int)Math.Round(len / vtxSpc)) : 10;
                for (int j = 1; j <= n; j++)
                {
                    double t = (double)j / n, u = 1 - t;
                    res.Add(new Coordinate(u * u * u * p0.X + 3 * u * u * t * p1.X + 3 * u * t * t * p2.X + t * t * t * p3.X,
                        u * u * u * p0.Y + 3 * u * u * t * p1.Y + 3 * u * t * t * p2.Y + t * t * t * p3.Y));
                }
            }
            return res;
        }

        /// <summary>A circle as a closed ring of chords (the first point not repeated), starting at angle 0, counter-clockwise.</summary>
        public static List<Coordinate> AGE_CIRC2SEGS(AGE_GEOMETRY circle, double step, double round)
        {
            int n = Math.Max(3, (int)Math.Floor(2 * Math.PI / step + round));
            var res = new List<Coordinate>();
            for (int i = 0; i < n; i++) res.Add(PolarPoint(circle.CENTRO, 2 * Math.PI * i / n, circle.RAIO));
            return res;
        }

        /// <summary>Vertices inserted so that no segment is longer than maxSeg (NTS Densifier).</summary>
        public static List<Coordinate> AGE_DENSIFY_CURVE(List<Coordinate> line, double maxSeg) =>
            NetTopologySuite.Densify.Densifier.Densify(AGE_LINESTRING(line), maxSeg).Coordinates.ToList();

        /// <summary>Distance along the line to the point of it nearest p.</summary>
        public static double AGE_DISTATPOINT(List<Coordinate> line, Coordinate p) =>
            new NetTopologySuite.LinearReferencing.LengthIndexedLine(AGE_LINESTRING(line)).Project(p);

        /// <summary>The line without repeated points and without vertices that lie on the straight run between their neighbours (within 1 mm).</summary>
        public static List<Coordinate> AGE_MINIMIZE_VERTICES(List<Coordinate> line)
        {
            var k = RemoveRepeated(line);
            var res = new List<Coordinate> { k[0] };
            for (int i = 1; i < k.Count - 1; i++)
                if (NetTopologySuite.Algorithm.DistanceComputer.PointToSegment(k[i], res[res.Count - 1], k[i + 1]) >= 0.001) res.Add(k[i]);
            if (k.Count > 1) res.Add(k[k.Count - 1]);
            return res;
        }

        /// <summary>The point at distance d along the line; (0,0) when d lies outside it.</summary>
        public static Coordinate AGE_POINTATDIST(List<Coordinate> line, double d)
        {
            var ls = AGE_LINESTRING(line);
            return d < 0 || d > ls.Length ? new Coordinate(0, 0) : new NetTopologySuite.LinearReferencing.LengthIndexedLine(ls).ExtractPoint(d);
        }

        /// <summary>A path of lines ("L", through COORDS) and arcs ("A") as one vertex list, arcs in chords as AGE_ARC2SEGS makes them.</summary>
        public static List<Coordinate> AGE_POLY2SEGS(List<AGE_GEOMETRY> path, double step, double round)
        {
            var res = new List<Coordinate>();
            foreach (var g in path)
                foreach (var c in g.TIPO == "A" ? AGE_ARC2SEGS(g, step, round) : g.COORDS)
                    if (res.Count == 0 || !res[res.Count - 1].Equals2D(c, 1e-9)) res.Add(c);
            return res;
        }

        /// <summary>Douglas-Peucker simplification: no dropped vertex lies farther than tol from the result.</summary>
        public static List<Coordinate> AGE_SIMPLIFY_CURVE(List<Coordinate> line, double tol) =>
            NetTopologySuite.Simplify.DouglasPeuckerSimplifier.Simplify(AGE_LINESTRING(line), tol).Coordinates.ToList();

        /// <summary>
        /// The line reduced to n vertices (at least its two ends): the inner vertex that spans the smallest triangle with
        /// its neighbours, the one whose loss changes the shape least, goes first, again and again (Visvalingam).
        /// </summary>
        public static List<Coordinate> AGE_SIMPLIFY_TONUM(List<Coordinate> line, int n)
        {
            var res = new List<Coordinate>(line);
            while (res.Count > Math.Max(2, n))
            {
                int best = 1;
                double min = double.MaxValue;
                for (int i = 1; i < res.Count - 1; i++)
                {
                    double a = Math.Abs((res[i].X - res[i - 1].X) * (res[i + 1].Y - res[i - 1].Y) - (res[i + 1].X - res[i - 1].X) * (res[i].Y - res[i - 1].Y));
                    if (a < min) { min = a; best = i; }
                }
                res.RemoveAt(best);
            }
            return res;
        }

        /// <summary>
        /// A guidance curve smoothed: each vertex whose included angle is at least minAng degrees (sharper ones are kept
        /// as corners) and that lies inside one of the regions (any vertex when there are none) is rounded by a Bézier
        /// from lenFac/2 of its shorter neighbouring segment before it to as far after it, sampled every spcSamples;
        /// mode 1 passes a spline through the vertices instead. The vertices of the result are then kept between minSpc
        /// and maxSpc apart (AGE_CONTROL_SPACES). One curve comes back; none when the line has fewer than 3 vertices.
        /// </summary>
        public static List<List<Coordinate>> AGE_SMOOTH_CURVE(List<Coordinate> line, double spcSamples, double minSpc, double maxSpc, double minAng, double lenFac, List<List<Coordinate>> regions, int mode)
        {
            var k = RemoveRepeated(line);
            if (k.Count < 3) return new List<List<Coordinate>>();
            var areas = regions?.Where(r => r.Count > 3).Select(r => AGE_MPOLYGON(new List<List<Coordinate>> { r })).ToList() ?? new List<MultiPolygon>();
            bool closed = k[0].Equals2D(k[k.Count - 1]);
            int last = k.Count - 1;
            var res = new List<Coordinate>();
            if (mode == 1) res = AGK_SPL_BY_POINTS(k);
            else
            {
                for (int i = 0; i <= last; i++)
                {
                    bool end = i == 0 || i == last;
                    if (end && !closed) { res.Add(k[i]); continue; }
                    if (i == last) { res.Add(res[0]); break; }
                    Coordinate a = i > 0 ? k[i - 1] : k[last - 1], b = k[i + 1], c = k[i];
                    double ang = NetTopologySuite.Algorithm.AngleUtility.AngleBetween(a, c, b) * 180 / Math.PI;
                    bool inside = areas.Count == 0 || areas.Any(p => p.Covers(new NetTopologySuite.Geometries.Point(c)));
                    if (ang < minAng || ang > 179.999 || !inside) { res.Add(c); continue; }
                    double cut = lenFac / 2 * Math.Min(a.Distance(c), b.Distance(c));
                    Coordinate p0 = PolarPoint(c, angpts(c, a), cut), p2 = PolarPoint(c, angpts(c, b), cut);
                    int n = Math.Max(2, spcSamples > 0 ? (int)Math.Ceiling(2 * cut / spcSamples) : 10);
                    for (int j = 0; j <= n; j++)
                    {
                        double t = (double)j / n, u = 1 - t;
                        res.Add(new Coordinate(u * u * p0.X + 2 * u * t * c.X + t * t * p2.X, u * u * p0.Y + 2 * u * t * c.Y + t * t * p2.Y));
                    }
                    if (i == 0) res[0] = res[0].Copy();
                }
                if (closed) res[res.Count - 1] = res[0].Copy();
            }
            return new List<List<Coordinate>> { AGE_CONTROL_SPACES(res, minSpc, maxSpc) };
        }

        /// <summary>n points evenly spread along the line, its two ends included.</summary>
        public static List<Coordinate> AGK_CURVE_SAMPLE(List<Coordinate> line, int n)
        {
            var ls = AGE_LINESTRING(line);
            var li = new NetTopologySuite.LinearReferencing.LengthIndexedLine(ls);
            return Enumerable.Range(0, n).Select(i => li.ExtractPoint(ls.Length * i / (n - 1))).ToList();
        }

        /// <summary>A Catmull-Rom spline through the points, 10 steps between each two.</summary>
        public static List<Coordinate> AGK_SPL_BY_POINTS(List<Coordinate> pts)
        {
            var k = RemoveRepeated(pts);
            if (k.Count < 3) return k;
            var res = new List<Coordinate> { k[0] };
            for (int i = 0; i < k.Count - 1; i++)
            {
                Coordinate p0 = k[Math.Max(0, i - 1)], p1 = k[i], p2 = k[i + 1], p3 = k[Math.Min(k.Count - 1, i + 2)];
                for (int j = 1; j <= 10; j++)
                {
                    double t = j / 10.0, t2 = t * t, t3 = t2 * t;
                    res.Add(new Coordinate(
                        0.5 * (2 * p1.X + (p2.X - p0.X) * t + (2 * p0.X - 5 * p1.X + 4 * p2.X - p3.X) * t2 + (3 * p1.X - p0.X - 3 * p2.X + p3.X) * t3),
                        0.5 * (2 * p1.Y + (p2.Y - p0.Y) * t + (2 * p0.Y - 5 * p1.Y + 4 * p2.Y - p3.Y) * t2 + (3 * p1.Y - p0.Y - 3 * p2.Y + p3.Y) * t3)));
                }
            }
            return res;
        }

        /// <summary>The line offset by spc: to its left when left, else to its right; corners rounded when round, else mitred (NTS OffsetCurve).</summary>
        public static IEnumerable<Coordinate> AgkOffset(List<Coordinate> line, double spc, bool left, bool round) =>
            OffsetCurve.GetCurve(AGE_LINESTRING(line), left ? spc : -spc, 8, round ? JoinStyle.Round : JoinStyle.Mitre, 5).Coordinates;

        /// <summary>
        /// n points along a natural cubic spline through the points (xs[i], ys[i]), the parameter being the length along
        /// the polyline, evenly spread from the first point to the last.
        /// </summary>
        public static (double[] xs, double[] ys) InterpolateXY(double[] xs, double[] ys, int n)
        {
            var t = new double[xs.Length];
            for (int i = 1; i < xs.Length; i++) t[i] = t[i - 1] + Math.Sqrt((xs[i] - xs[i - 1]) * (xs[i] - xs[i - 1]) + (ys[i] - ys[i - 1]) * (ys[i] - ys[i - 1]));
            var ts = Enumerable.Range(0, n).Select(i => t[t.Length - 1] * i / (n - 1)).ToArray();
            return (NaturalSpline(t, xs, ts), NaturalSpline(t, ys, ts));
        }

        // Natural cubic spline of (t, v) evaluated at each of ts (t increasing).
        static double[] NaturalSpline(double[] t, double[] v, double[] ts)
        {
            int m = t.Length;
            var m2 = new double[m];
            var c = new double[m];
            for (int i = 1; i < m - 1; i++)
            {
                double h0 = t[i] - t[i - 1], h1 = t[i + 1] - t[i];
                double w = 2 * (h0 + h1) - h0 * c[i - 1];
                c[i] = h1 / w;
                m2[i] = (6 * ((v[i + 1] - v[i]) / h1 - (v[i] - v[i - 1]) / h0) - h0 * m2[i - 1]) / w;
            }
            for (int i = m - 2; i > 0; i--) m2[i] -= c[i] * m2[i + 1];
            return ts.Select(x =>
            {
                int i = 0;
                while (i < m - 2 && x > t[i + 1]) i++;
                double h = t[i + 1] - t[i], a = (t[i + 1] - x) / h, b = (x - t[i]) / h;
                return a * v[i] + b * v[i + 1] + ((a * a * a - a) * m2[i] + (b * b * b - b) * m2[i + 1]) * h * h / 6;
            }).ToArray();
        }

        // The points without those that repeat the one before.
        static List<Coordinate> RemoveRepeated(List<Coordinate> pts)
        {
            var res = new List<Coordinate>();
            foreach (var c in pts) if (res.Count == 0 || !res[res.Count - 1].Equals2D(c)) res.Add(c);
            return res;
        }
    }

    public partial class AUTOCAD
    {
        /// <summary>Layer of the marks analisar_curvas_piloto leaves and clear_temp erases.</summary>
        public const string LAY_TEMP = "AGE_TEMP";

        public Coordinate GetPointAtDist(List<Coordinate> line, double d) => AGENGINE.AGE_POINTATDIST(line, d);

        /// <summary>
        /// Marks on LAY_TEMP, on the picked pilot curves, each spot that breaks a rule: a segment shorter than minSpace
        /// or longer than maxSpace (a red circle at its middle), a vertex whose included angle is under inclAng degrees
        /// (yellow) or whose turn, the circle through it and its neighbours, is tighter than turnRadius (magenta).
        /// </summary>
        public void analisar_curvas_piloto(double minSpace, double maxSpace, double inclAng, double turnRadius)
        {
            Document doc = Autodesk.AutoCAD.ApplicationServices.Application.DocumentManager.MdiActiveDocument;
            Database db = doc.Database;
            var sel = doc.Editor.GetSelection(new SelectionFilter(new[] { new TypedValue((int)DxfCode.Start, "LWPOLYLINE") }));
            if (sel.Status != Autodesk.AutoCAD.EditorInput.PromptStatus.OK) return;
            Cria_Layer(LAY_TEMP, Color.Red);
            int marks = 0;
            using (Transaction tr = db.TransactionManager.StartTransaction())
            {
                var ms = (BlockTableRecord)tr.GetObject(((BlockTable)tr.GetObject(db.BlockTableId, OpenMode.ForRead))[BlockTableRecord.ModelSpace], OpenMode.ForWrite);
                void Mark(Coordinate c, short colour)
                {
                    var circle = new Circle(new Point3d(c.X, c.Y, 0), Vector3d.ZAxis, Math.Max(minSpace, 0.5)) { Layer = LAY_TEMP, ColorIndex = colour };
                    ms.AppendEntity(circle);
                    tr.AddNewlyCreatedDBObject(circle, true);
                    marks++;
                }
                foreach (ObjectId id in sel.Value.GetObjectIds())
                {
                    var pl = tr.GetObject(id, OpenMode.ForRead) as Polyline;
                    if (pl == null) continue;
                    var c = new List<Coordinate>();
                    for (int i = 0; i < pl.NumberOfVertices; i++) c.Add(new Coordinate(pl.GetPoint2dAt(i).X, pl.GetPoint2dAt(i).Y));
                    if (pl.Closed) c.Add(c[0]);
                    for (int i = 1; i < c.Count; i++)
                    {
                        double d = c[i - 1].Distance(c[i]);
                        if (d < minSpace || d > maxSpace) Mark(new Coordinate((c[i - 1].X + c[i].X) / 2, (c[i - 1].Y + c[i].Y) / 2), 1);
                    }
                    for (int i = 1; i < c.Count - 1; i++)
                    {
                        double a = c[i - 1].Distance(c[i]), b = c[i].Distance(c[i + 1]), e = c[i - 1].Distance(c[i + 1]);
                        double area2 = Math.Abs((c[i].X - c[i - 1].X) * (c[i + 1].Y - c[i - 1].Y) - (c[i + 1].X - c[i - 1].X) * (c[i].Y - c[i - 1].Y));
                        if (NetTopologySuite.Algorithm.AngleUtility.AngleBetween(c[i - 1], c[i], c[i + 1]) * 180 / Math.PI < inclAng) Mark(c[i], 2);
                        else if (area2 > 0 && a * b * e / (2 * area2) < turnRadius) Mark(c[i], 6);
                    }
                }
                tr.Commit();
            }
            doc.Editor.WriteMessage("\n" + marks + " " + AGK_Translation_Loader.I18n.TXT("@SMOOTHING_marks"));
        }

        /// <summary>Erases everything on LAY_TEMP (the marks of analisar_curvas_piloto).</summary>
        public void clear_temp()
        {
            Document doc = Autodesk.AutoCAD.ApplicationServices.Application.DocumentManager.MdiActiveDocument;
            var sel = doc.Editor.SelectAll(new SelectionFilter(new[] { new TypedValue((int)DxfCode.LayerName, LAY_TEMP) }));
            if (sel.Status != Autodesk.AutoCAD.EditorInput.PromptStatus.OK) return;
            using (Transaction tr = doc.Database.TransactionManager.StartTransaction())
            {
                foreach (ObjectId id in sel.Value.GetObjectIds()) tr.GetObject(id, OpenMode.ForWrite).Erase();
                tr.Commit();
            }
        }
    }

    /// <summary>
    /// The layout the curve-editing dialogs share: a column of labelled fields (captions through I18n as "@DIALOG_name",
    /// numbers kept with AGE_GETKEY/AGE_SETKEY) above a row of buttons, each closing the dialog with its RETURN code.
    /// </summary>
    static class LabelledDialog
    {
        public static NumericUpDown Number(Form f, string name, string key, string dflt, decimal min, decimal max, int decimals)
        {
            var n = new NumericUpDown { Name = name, DecimalPlaces = decimals, Minimum = min, Maximum = max, Width = 100, Increment = decimals > 0 ? 0.1m : 1 };
            Row(f, name, n);
            decimal v = Convert.ToDecimal(AGENGINE.AGE_GETKEY(key, dflt), AGENGINE.INVARIANT);
            n.Value = Math.Min(max, Math.Max(min, v));
            n.ValueChanged += (s, e) => AGENGINE.AGE_SETKEY(key, n.Value.ToString("0.00", AGENGINE.INVARIANT));
            return n;
        }

        public static CheckBox Check(Form f, string name, string key, bool dflt)
        {
            var c = new CheckBox { Name = name, Checked = key == null ? dflt : AGENGINE.AGE_GETKEY(key, dflt ? "1" : "0") == "1", AutoSize = true };
            Row(f, name, c);
            if (key != null) c.CheckedChanged += (s, e) => AGENGINE.AGE_SETKEY(key, c.Checked ? "1" : "0");
            return c;
        }

        public static void Row(Form f, string name, Control c)
        {
            int y = 12 + 32 * f.Controls.OfType<Label>().Count();
            f.Controls.Add(new Label { Text = AGK_Translation_Loader.I18n.TXT("@" + f.Name + "_" + name), Location = new System.Drawing.Point(12, y + 3), Width = 230 });
            c.Location = new System.Drawing.Point(250, y);
            f.Controls.Add(c);
        }

        /// <summary>Adds the buttons in a row; a click runs onClick with the button's RETURN code (0 cancels) and closes the dialog.</summary>
        public static void Buttons(Form f, Action<int> onClick, params string[] names)
        {
            int y = 20 + 32 * f.Controls.OfType<Label>().Count();
            for (int i = 0; i < names.Length; i++)
            {
                int code = i == names.Length - 1 ? 0 : i + 1;
                var b = new Button { Name = names[i], Text = AGK_Translation_Loader.I18n.TXT("@" + f.Name + "_" + names[i]), Location = new System.Drawing.Point(12 + 115 * i, y), Width = 110 };
                b.Click += (s, e) => { onClick(code); f.DialogResult = code == 0 ? DialogResult.Cancel : DialogResult.OK; f.Close(); };
                f.Controls.Add(b);
                if (code == 0) f.CancelButton = b;
            }
            f.Text = AGK_Translation_Loader.I18n.TXT("@" + f.Name + "_" + f.Name);
            f.FormBorderStyle = FormBorderStyle.FixedDialog;
            f.ClientSize = new System.Drawing.Size(Math.Max(370, 24 + 115 * names.Length), y + 45);
            f.StartPosition = FormStartPosition.CenterScreen;
        }
    }

    /// <summary>GOALI: the angle step (degrees) of the chords that replace arcs and circles.</summary>
    public partial class ARC2SEG : Form
    {
        public ARC2SEG() { Name = "ARC2SEG"; }

        protected override void OnLoad(EventArgs e)
        {
            var ang = LabelledDialog.Number(this, "nrAngDec", "A2S_01", "5", 0.1m, 90, 2);
            LabelledDialog.Buttons(this, code => AGENGINE._arc2segRet = new ARC2SEG_RET { RETURN = code, ANGDEC = (double)ang.Value }, "btnOK", "btnCancel");
            base.OnLoad(e);
        }
    }

    /// <summary>GOBEZ: the operation (b Bézier, s simplify, d densify) with its parameter, and whether the originals go.</summary>
    public partial class BEZIER : Form
    {
        public BEZIER() { Name = "BEZIER"; }

        protected override void OnLoad(EventArgs e)
        {
            var rb = new[] { "b", "s", "d" }.Select(op => new RadioButton { Name = "rb_" + op, AutoSize = true }).ToList();
            string last = AGENGINE.AGE_GETKEY("BEZ_00", "b");
            foreach (var r in rb)
            {
                Row(r);
                r.Checked = r.Name == "rb_" + last;
            }
            var bez = LabelledDialog.Number(this, "nrBezier", "BEZ_01", "0.3", 0, 1, 2);
            var sim = LabelledDialog.Number(this, "nrSimplify", "BEZ_02", "0.5", 0.01m, 1000, 2);
            var den = LabelledDialog.Number(this, "nrDensify", "BEZ_03", "5", 0.01m, 1000, 2);
            var ctrl = LabelledDialog.Check(this, "chkControlSpc", "BEZ_04", false);
            var vtx = LabelledDialog.Number(this, "nrVtxSpc", "BEZ_05", "2", 0.01m, 1000, 2);
            var method = LabelledDialog.Check(this, "chkMethod", "BEZ_06", false);
            var del = LabelledDialog.Check(this, "chkDelete", "BEZ_07", false);
            LabelledDialog.Buttons(this, code =>
            {
                string op = rb.First(r => r.Checked).Name.Substring(3);
                if (code == 1) AGENGINE.AGE_SETKEY("BEZ_00", op);
                AGENGINE._bezierRet = code == 0 ? new BEZIER_RET() : new BEZIER_RET
                {
                    RETURN = 1, OPERATION = op, BEZIER = (double)bez.Value, SIMPLIFY = (double)sim.Value, DENSIFY = (double)den.Value,
                    CONTROLSPC = ctrl.Checked, VTXSPC = (double)vtx.Value, METHOD = method.Checked, DELETE = del.Checked
                };
            }, "btnOK", "btnCancel");
            base.OnLoad(e);
        }

        void Row(RadioButton r)
        {
            int y = 12 + 32 * Controls.OfType<Label>().Count();
            Controls.Add(new Label { Text = AGK_Translation_Loader.I18n.TXT("@BEZIER_" + r.Name), Location = new System.Drawing.Point(12, y + 3), Width = 230 });
            r.Location = new System.Drawing.Point(250, y);
            Controls.Add(r);
        }
    }

    /// <summary>GOSMP: the tolerance and whether the originals stay; RETURN 1 simplifies, 2 picks the tolerance in the drawing.</summary>
    public partial class SIMPLIFY : Form
    {
        public static bool KEEP;
        public static double TOL = 1;

        public SIMPLIFY() { Name = "SIMPLIFY"; }

        protected override void OnLoad(EventArgs e)
        {
            var tol = new NumericUpDown { Name = "nrTol", DecimalPlaces = 2, Minimum = 0.01m, Maximum = 10000, Increment = 0.1m, Width = 100 };
            tol.Value = Math.Max(tol.Minimum, Math.Min(tol.Maximum, (decimal)TOL));
            var keep = new CheckBox { Name = "chkKeep", Checked = KEEP, AutoSize = true };
            int y = 12;
            foreach (Control c in new Control[] { tol, keep })
            {
                Controls.Add(new Label { Text = AGK_Translation_Loader.I18n.TXT("@SIMPLIFY_" + c.Name), Location = new System.Drawing.Point(12, y + 3), Width = 230 });
                c.Location = new System.Drawing.Point(250, y);
                Controls.Add(c);
                y += 32;
            }
            LabelledDialog.Buttons(this, code => AGENGINE._simplifyRet = new SIMPLIFY_RET { RETURN = code, KEEP = keep.Checked, TOL = (double)tol.Value }, "btnOK", "btnTol", "btnCancel");
            base.OnLoad(e);
        }
    }

    /// <summary>GOSMO: sampling, spacing, included angle and turning radius; RETURN 1 smooths, 2 analyses pilot curves, 3 clears their marks.</summary>
    public partial class SMOOTHING : Form
    {
        public SMOOTHING() { Name = "SMOOTHING"; }

        protected override void OnLoad(EventArgs e)
        {
            var smp = LabelledDialog.Number(this, "nrSpaceSamples", "SMO_01", "1", 0.01m, 1000, 2);
            var min = LabelledDialog.Number(this, "nrMinSpace", "SMO_02", "1", 0, 1000, 2);
            var max = LabelledDialog.Number(this, "nrMaxSpace", "SMO_03", "10", 0.01m, 10000, 2);
            var ang = LabelledDialog.Number(this, "nrIncludedAng", "SMO_04", "90", 0, 180, 2);
            var rad = LabelledDialog.Number(this, "nrTurningRadius", "SMO_05", "6", 0, 1000, 2);
            var del = LabelledDialog.Check(this, "chkDeleteLines", "SMO_06", false);
            var reg = LabelledDialog.Check(this, "chkSmoothRegions", "SMO_07", false);
            LabelledDialog.Buttons(this, code => AGENGINE._smoothingRet = new SMOOTHING_RET
            {
                RETURN = code, SpaceSamples = (double)smp.Value, MinSpace = (double)min.Value, MaxSpace = (double)max.Value, IncludedAng = (double)ang.Value,
                TurningRadius = (double)rad.Value, DeleteLines = del.Checked, SmoothRegions = reg.Checked
            }, "btnSmooth", "btnAnalyse", "btnClear", "btnClose");
            base.OnLoad(e);
        }
    }

    /// <summary>GOHME: the vertex spacing (SPC_01, SPC_02); RETURN 1 controls spacing, 2 reduces vertices, 3 changes the distances, 4 reports vertices.</summary>
    public partial class SPACING : Form
    {
        public SPACING() { Name = "SPACING"; }

        protected override void OnLoad(EventArgs e)
        {
            var min = LabelledDialog.Number(this, "nrSpacingMin", "SPC_01", "1.5", 0.01m, 10000, 2);
            var max = LabelledDialog.Number(this, "nrSpacingMax", "SPC_02", "1.5", 0.01m, 10000, 2);
            LabelledDialog.Buttons(this, code => AGENGINE._spacingRet = new SPACING_RET { RETURN = code, SpacingMin = (double)min.Value, SpacingMax = (double)max.Value },
                "btnSpacing", "btnReduce", "btnDistances", "btnReport", "btnCancel");
            base.OnLoad(e);
        }
    }

    public class ARC2SEG_RET
    {
        public int RETURN;
        public double ANGDEC;
    }

    public class BEZIER_RET
    {
        public int RETURN;
        public string OPERATION;
        public double BEZIER;
        public double DENSIFY;
        public double SIMPLIFY;
        public bool DELETE;
        public bool METHOD;
        public bool CONTROLSPC;
        public double VTXSPC;
    }

    public class SIMPLIFY_RET
    {
        public int RETURN;
        public bool KEEP;
        public double TOL;
    }

    public class SMOOTHING_RET
    {
        public int RETURN;
        public double SpaceSamples;
        public double MinSpace;
        public double MaxSpace;
        public double IncludedAng;
        public bool DeleteLines;
        public bool SmoothRegions;
        public double TurningRadius;
    }

    public class SPACING_RET
    {
        public int RETURN;
        public double SpacingMin;
        public double SpacingMax;
    }

    /// <summary>One piece of a polyline or a circle: TIPO "L" (a line through COORDS) or "A" (an arc of CENTRO, RAIO
    /// from ANGINI to ANGFIN, counter-clockwise when CCW).</summary>
    public class AGE_GEOMETRY
    {
        public string TIPO;
        public Coordinate CENTRO;
        public double RAIO, ANGINI, ANGFIN;
        public bool CCW = true;
        public List<Coordinate> COORDS;
    }
}
