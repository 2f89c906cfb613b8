// The engine's shared core: layer names and colours with the options
// that set them, the persisted key store, and the small geometry helpers the other engine files use.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Win32;
using NetTopologySuite.Geometries;
using NetTopologySuite.Operation.Buffer;
using Color = System.Drawing.Color;

namespace AGE
{
    public static partial class AGENGINE
    {
        /// <summary>Culture of the numbers the engine stores (SETKEY values such as "0.00").</summary>
        public static CultureInfo INVARIANT = CultureInfo.InvariantCulture;

        public static string LAY_CONTOURS, LAY_COVERED, LAY_CROPLINES, LAY_FIELDS, LAY_FIELD_LINES, LAY_FIELD_POINTS, LAY_FIELD_POLYGONS,
            LAY_GUIDELINES, LAY_OPTIMIZED_GUIDELINES, LAY_TERRACES, LAY_TERRAIN_BOUNDARIES, LAY_TERRAIN_CONTOURS, LAY_TERRAIN_MASKS,
            LAY_TERRAIN_POINTS, LAY_TERRAIN_SLOPEARROWS, LAY_TERRAIN_TRIANGLES;
        public static Color RGB_CONTOURS, RGB_COVERED, RGB_CROPLINES, RGB_FIELDS, RGB_FIELD_LINES, RGB_FIELD_POINTS, RGB_FIELD_POLYGONS,
            RGB_GUIDELINES, RGB_OPTIMIZED_GUIDELINES, RGB_TERRACES, RGB_TERRAIN_BOUNDARIES, RGB_TERRAIN_CONTOURS, RGB_TERRAIN_MASKS,
            RGB_TERRAIN_MASTERCONTOURS, RGB_TERRAIN_POINTS, RGB_TERRAIN_SLOPEARROWS, RGB_TERRAIN_TRIANGLES;

        /// <summary>Folder of the engine's settings files.</summary>
        public const string CONFIG_FOLDER = @"c:\teltano\agengine\config";
        const string KEY_STORE = @"Software\Teltano\AGEngine";

        /// <summary>
        /// Loads the engine options: each line of AGE_OPTIONS.txt is NAME=VALUE, where NAME is a LAY_* field (a layer
        /// name) or an RGB_* field (a colour as AGE_STR2COLOR reads it). The file in the config folder wins over the copy
        /// shipped beside AGE.dll; lines starting with ';' and unknown names are skipped.
        /// </summary>
        public static void AGE_READ_OPTIONS()
        {
            string file = Path.Combine(CONFIG_FOLDER, "AGE_OPTIONS.txt");
            if (!File.Exists(file)) file = Path.Combine(Path.GetDirectoryName(typeof(AGENGINE).Assembly.Location), "AGE_OPTIONS.txt");
            foreach (string line in File.ReadAllLines(file))
            {
                int eq = line.IndexOf('=');
                if (line.StartsWith(";") || eq < 1) continue;
                var field = typeof(AGENGINE).GetField(line.Substring(0, eq).Trim());
                string value = line.Substring(eq + 1).Trim();
                if (field == null) continue;
                if (field.FieldType == typeof(string)) field.SetValue(null, value);
                else if (field.FieldType == typeof(Color)) field.SetValue(null, AGE_STR2COLOR(value));
            }
        }

        /// <summary>A persisted setting (current user's registry), or dflt when it was never set.</summary>
        public static string AGE_GETKEY(string key, string dflt)
        {
            using (RegistryKey rk = Registry.CurrentUser.OpenSubKey(KEY_STORE))
                return rk?.GetValue(key) is string s ? s : dflt;
        }

        /// <summary>Persists a setting for AGE_GETKEY.</summary>
        public static void AGE_SETKEY(string key, string value)
        {
            using (RegistryKey rk = Registry.CurrentUser.CreateSubKey(KEY_STORE))
                rk.SetValue(key, value);
        }

        /// <summary>
        /// A Lisp colour text (COR_LAY_*): "R,G,B" or "R G B" (parentheses allowed) or an AutoCAD colour index.
        /// </summary>
        public static Color AGE_STR2COLOR(string s)
        {
            string[] parts = s.Trim().Trim('(', ')').Split(new[] { ',', ' ', ';' }, StringSplitOptions.RemoveEmptyEntries);
            if (parts.Length == 3)
                return Color.FromArgb(int.Parse(parts[0], INVARIANT), int.Parse(parts[1], INVARIANT), int.Parse(parts[2], INVARIANT));
            return Autodesk.AutoCAD.Colors.Color.FromColorIndex(Autodesk.AutoCAD.Colors.ColorMethod.ByAci, short.Parse(parts[0], INVARIANT)).ColorValue;
        }

        /// <summary>
        /// Small modal input box for a number ("N"): returns the typed text, "" on cancel, and "VOLTAR" when flag offers
        /// the pick-on-screen button and the user takes it.
        /// </summary>
        public static string AGE_PROMPT(string kind, string title, string msg, int decimals, double min, double max, double dflt, bool flag = false)
        {
            using (var f = new Form { Text = title, FormBorderStyle = FormBorderStyle.FixedDialog, StartPosition = FormStartPosition.CenterScreen, MinimizeBox = false, MaximizeBox = false, ClientSize = new System.Drawing.Size(360, 110) })
            {
                var lbl = new Label { Text = msg, Left = 10, Top = 8, Width = 340, Height = 36 };
                var num = new NumericUpDown { Name = "num", Left = 10, Top = 48, Width = 150, DecimalPlaces = decimals, Minimum = (decimal)min, Maximum = (decimal)max };
                num.Value = Math.Max(num.Minimum, Math.Min(num.Maximum, (decimal)dflt));
                var ok = new Button { Name = "ok", Text = "OK", Left = 190, Top = 78, DialogResult = DialogResult.OK };
                var cancel = new Button { Name = "cancel", Text = "Cancel", Left = 275, Top = 78, DialogResult = DialogResult.Cancel };
                var pick = new Button { Name = "pick", Text = "<", Left = 170, Top = 46, Width = 30, Visible = flag, DialogResult = DialogResult.Retry };
                f.Controls.AddRange(new Control[] { lbl, num, ok, cancel, pick });
                f.AcceptButton = ok; f.CancelButton = cancel;
                DialogResult r = f.ShowDialog();
                if (r == DialogResult.Retry) return "VOLTAR";
                return r == DialogResult.OK ? num.Value.ToString(INVARIANT) : "";
            }
        }

        /// <summary>Centroid of a polygon ring (or of the points when they enclose no area).</summary>
        public static Coordinate AGE_CENTROID(List<Coordinate> ring)
        {
            var gf = new GeometryFactory();
            var pts = ring.ToList();
            if (pts.Count >= 3 && !pts[0].Equals2D(pts[pts.Count - 1])) pts.Add(pts[0].Copy());
            Geometry g = pts.Count >= 4 ? (Geometry)gf.CreatePolygon(pts.ToArray()) : gf.CreateMultiPointFromCoords(pts.ToArray());
            if (g.Area == 0) g = gf.CreateMultiPointFromCoords(ring.ToArray());
            return g.Centroid.Coordinate;
        }

        public static LineString AGE_LINESTRING(IEnumerable<Coordinate> pts) => new GeometryFactory().CreateLineString(pts.ToArray());

        /// <summary>Each ring (closed here if it is not) becomes a polygon; all of them one MultiPolygon.</summary>
        public static MultiPolygon AGE_MPOLYGON(List<List<Coordinate>> rings)
        {
            var gf = new GeometryFactory();
            return gf.CreateMultiPolygon(rings.Select(r =>
            {
                var pts = r.ToList();
                if (!pts[0].Equals2D(pts[pts.Count - 1])) pts.Add(pts[0].Copy());
                return gf.CreatePolygon(pts.ToArray());
            }).ToArray());
        }

        /// <summary>The point at angle angRad (radians from +X) and distance dist from p.</summary>
        public static Coordinate PolarPoint(Coordinate p, double angRad, double dist) =>
            new Coordinate(p.X + dist * Math.Cos(angRad), p.Y + dist * Math.Sin(angRad));

        /// <summary>Same as PolarPoint (the name 040 and the terrain code use).</summary>
        public static Coordinate PolarPoints(Coordinate p, double angRad, double dist) => PolarPoint(p, angRad, dist);

        /// <summary>Direction of a->b in radians, (-pi, pi] from +X.</summary>
        public static double angpts(Coordinate a, Coordinate b) => Math.Atan2(b.Y - a.Y, b.X - a.X);

        /// <summary>Angle p0-c-p1 at c in radians (law of cosines); PI when p0 or p1 coincides with c.</summary>
        public static double included_angle(Coordinate p0, Coordinate c, Coordinate p1)
        {
            double a = c.Distance(p0), b = c.Distance(p1), d = p0.Distance(p1);
            double ang = Math.Acos((a * a + b * b - d * d) / (2 * a * b));
            return double.IsNaN(ang) ? Math.PI : ang;
        }

        /// <summary>
        /// Splits a polyline at every vertex where the direction turns by more than angDeg degrees.
        /// </summary>
        public static List<List<Coordinate>> AGE_BREAK_BYANGLE(List<Coordinate> line, double angDeg)
        {
            var res = new List<List<Coordinate>>();
            var cur = new List<Coordinate> { line[0] };
            for (int i = 1; i < line.Count; i++)
            {
                cur.Add(line[i]);
                if (i < line.Count - 1)
                {
                    double turn = Math.Abs(angpts(line[i - 1], line[i]) - angpts(line[i], line[i + 1])) * 180 / Math.PI;
                    if (turn > 180) turn = 360 - turn;
                    if (turn > angDeg) { res.Add(cur); cur = new List<Coordinate> { line[i] }; }
                }
            }
            res.Add(cur);
            return res;
        }

        /// <summary>
        /// Vertex spacing control: drops vertices closer than min to the last one kept (the last vertex always stays)
        /// and inserts vertices where a gap exceeds max.
        /// </summary>
        public static List<Coordinate> AGE_CONTROL_SPACES(List<Coordinate> line, double min, double max)
        {
            var kept = new List<Coordinate> { line[0] };
            for (int i = 1; i < line.Count; i++)
            {
                if (line[i].Distance(kept[kept.Count - 1]) >= min || kept.Count == 1 && i == line.Count - 1) kept.Add(line[i]);
                else if (i == line.Count - 1) kept[kept.Count - 1] = line[i];
            }
            var res = new List<Coordinate> { kept[0] };
            for (int i = 1; i < kept.Count; i++)
            {
                double d = kept[i - 1].Distance(kept[i]);
                int n = max > 0 ? (int)Math.Ceiling(d / max) : 1;
                for (int k = 1; k < n; k++)
                    res.Add(new Coordinate(kept[i - 1].X + (kept[i].X - kept[i - 1].X) * k / n, kept[i - 1].Y + (kept[i].Y - kept[i - 1].Y) * k / n));
                res.Add(kept[i]);
            }
            return res;
        }

        /// <summary>
        /// True when at least frac of part lies inside limit grown by tol: by area when closed (part is a ring), by
        /// length otherwise. strict measures against part alone; otherwise against the smaller of the two, so that
        /// either one lying inside the other counts.
        /// </summary>
        public static bool AGE_CHECK(List<Coordinate> limit, List<Coordinate> part, double tol, double frac, bool closed, bool strict)
        {
            var gf = new GeometryFactory();
            Geometry lim = AGE_MPOLYGON(new List<List<Coordinate>> { limit }).Buffer(tol);
            if (!closed)
            {
                var ls = gf.CreateLineString(part.ToArray());
                return ls.Length > 0 && ls.Intersection(lim).Length >= frac * ls.Length;
            }
            Geometry prt = AGE_MPOLYGON(new List<List<Coordinate>> { part }).Buffer(0);
            double basis = strict ? prt.Area : Math.Min(prt.Area, AGE_MPOLYGON(new List<List<Coordinate>> { limit }).Area);
            return basis > 0 && prt.Intersection(lim).Area >= frac * basis;
        }

        /// <summary>
        /// Whether a lat/long position lies in an allowed coordinate system: the project's system (COORDINATES.AE_EPSG_CODE)
        /// is a UTM zone of WGS 84, SIRGAS 2000 or SAD69 and the point falls in that zone and hemisphere: (true, 1); a
        /// geographic project system: (true, 0); another zone: (false, 2); no project system or one not known: (false, -1).
        /// </summary>
        public static (bool allowed, int code) AGE_CSYS_AUTO(double lat, double lon)
        {
            if (!int.TryParse(COORDINATES.AE_EPSG_CODE, out int epsg)) return (false, -1);
            if (epsg == 4326 || epsg == 4674 || epsg == 4618) return (true, 0);
            int zone, south;
            if (epsg >= 32601 && epsg <= 32760) { zone = (epsg - 32600) % 100; south = epsg > 32700 ? 1 : 0; }
            else if (epsg >= 31965 && epsg <= 31985) { zone = epsg <= 31976 ? epsg - 31954 : epsg - 31960; south = epsg <= 31976 ? 0 : 1; }
            else if (epsg >= 29168 && epsg <= 29195) { zone = epsg <= 29172 ? epsg - 29150 : epsg - 29170; south = epsg <= 29172 ? 0 : 1; }
            else return (false, -1);
            int ptZone = (int)Math.Floor((lon + 180) / 6) + 1;
            bool ok = ptZone == zone && (lat < 0 ? 1 : 0) == south;
            return ok ? (true, 1) : (false, 2);
        }

        /// <summary>
        /// An offset curve (a line already offset by dist, as 040's callers pass it) with its corners rounded: taken back by
        /// dist against the side given by the sign of side (-1 left, +1 right) and out again with round joins, so it stays
        /// where it lies (a straight line is unchanged).
        /// </summary>
        public static List<Coordinate> AGE_ROUND_OFFSET(List<Coordinate> line, int side, double dist)
        {
            if (dist == 0 || line.Count < 2) return line.Select(c => new Coordinate(c.X, c.Y)).ToList();
            double d = side < 0 ? dist : -dist;
            var prm = new BufferParameters { EndCapStyle = EndCapStyle.Flat, JoinStyle = JoinStyle.Mitre, IsSingleSided = true };
            var back = new OffsetCurve(new GeometryFactory().CreateLineString(line.ToArray()), -d, prm).GetCurve();
            prm.JoinStyle = JoinStyle.Round;
            var curve = new OffsetCurve(back, d, prm).GetCurve();
            return curve.Coordinates.Select(c => new Coordinate(c.X, c.Y)).ToList();
        }
    }

    /// <summary>Layers and colours of imported field data: the engine's FIELD_* options.</summary>
    public static class SYNOREL
    {
        public static string LAY_FIELD_POINTS { get => AGENGINE.LAY_FIELD_POINTS; set => AGENGINE.LAY_FIELD_POINTS = value; }
        public static string LAY_FIELD_LINES { get => AGENGINE.LAY_FIELD_LINES; set => AGENGINE.LAY_FIELD_LINES = value; }
        public static string LAY_FIELD_POLYGONS { get => AGENGINE.LAY_FIELD_POLYGONS; set => AGENGINE.LAY_FIELD_POLYGONS = value; }
        public static Color RGB_FIELD_POINTS { get => AGENGINE.RGB_FIELD_POINTS; set => AGENGINE.RGB_FIELD_POINTS = value; }
        public static Color RGB_FIELD_LINES { get => AGENGINE.RGB_FIELD_LINES; set => AGENGINE.RGB_FIELD_LINES = value; }
        public static Color RGB_FIELD_POLYGONS { get => AGENGINE.RGB_FIELD_POLYGONS; set => AGENGINE.RGB_FIELD_POLYGONS = value; }
    }
}
