// Classification, publishing & export: engine members, dialogs, result holders and AUTOCAD helpers.
// The tag file (<drawing>.AGM) holds the classification
// as JSON; the web-maps service's address is the setting AGE_MAPS_URL (environment), by default this machine.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Text;
using System.Windows.Forms;
using System.Xml.Linq;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Geometry;
using NetTopologySuite.Features;
using NetTopologySuite.Geometries;
using NetTopologySuite.IO;
using NetTopologySuite.Simplify;
using Newtonsoft.Json;
using Coordinate = NetTopologySuite.Geometries.Coordinate;
using Point = NetTopologySuite.Geometries.Point;
using Polyline = Autodesk.AutoCAD.DatabaseServices.Polyline;

namespace AGE
{
    public static partial class AGENGINE
    {
        public static CLASSIFICATION_RET _classificationRet = new CLASSIFICATION_RET();
        public static BRUSHES_RET _brushesRet = new BRUSHES_RET();
        public static LEGENDA_RET _legendaRet = new LEGENDA_RET();
        public static PUBLISH_RET _publishRet = new PUBLISH_RET();

        /// <summary>Tolerance (drawing units) of the simplification that publishing applies when asked.</summary>
        const double PUBLISH_SIMPLIFY_TOL = 0.5;

        /// <summary>
        /// Publishes closed outlines, lines and points (ids, CSS colours) as one GeoJSON map in WGS 84: the map file
        /// maps.geojson in the data folder is written and sent to the web-maps service (AGE_MAPS_URL + "maps"),
        /// whose answer is the map's link, put on the clipboard. False when nothing is given or the service fails.
        /// </summary>
        public static bool AE_MAPS_PUBLISH(List<List<Coordinate>> fields, List<List<Coordinate>> lines, List<Coordinate> pts, List<string> fieldNames, List<string> lineNames, List<string> ptNames, List<string> fieldColours, List<string> lineColours, List<string> ptColours, int epsg, bool simplify)
        {
            if (fields.Count + lines.Count + pts.Count == 0) return false;
            var gf = new GeometryFactory();
            var map = new FeatureCollection();
            void Add(Geometry g, string id, string colour) =>
                map.Add(new Feature(g, new AttributesTable { { "id", id }, { "color", colour } }));
            for (int i = 0; i < fields.Count; i++)
            {
                var ring = Publishable(fields[i], epsg, simplify, true);
                if (ring.Count >= 4) Add(gf.CreatePolygon(ring.ToArray()), fieldNames[i], fieldColours[i]);
            }
            for (int i = 0; i < lines.Count; i++)
            {
                var line = Publishable(lines[i], epsg, simplify, false);
                if (line.Count >= 2) Add(gf.CreateLineString(line.ToArray()), lineNames[i], lineColours[i]);
            }
            for (int i = 0; i < pts.Count; i++)
                Add(gf.CreatePoint(ToWgs84(new List<Coordinate> { pts[i] }, epsg)[0]), ptNames[i], ptColours[i]);
            string json = new GeoJsonWriter().Write(map);
            string file = Path.Combine(DATA_FOLDER, "maps.geojson");
            Directory.CreateDirectory(Path.GetDirectoryName(file));
            File.WriteAllText(file, json);
            try
            {
                string service = Environment.GetEnvironmentVariable("AGE_MAPS_URL") ?? "http://127.0.0.1:8773/";
                using (var http = new HttpClient { Timeout = TimeSpan.FromSeconds(30) })
                {
                    var answer = http.PostAsync(service.TrimEnd('/') + "/maps", new StringContent(json, Encoding.UTF8, "application/json")).Result;
                    string link = answer.Content.ReadAsStringAsync().Result.Trim();
                    if (!answer.IsSuccessStatusCode || link == "") return false;
                    Clipboard.SetText(link);
                    return true;
                }
            }
            catch (Exception) { return false; }
        }

        /// <summary>
        /// Writes a KML (Google Earth) of one farm: a folder per group (fields, terraces, planting, harvest, manoeuvres,
        /// others) with each line or outline in its KML colour (aabbggrr), and the texts (position, text, colour) as labelled
        /// points; coordinates taken from the drawing's EPSG code to WGS 84, simplified first when asked.
        /// </summary>
        public static void AE_WRITE_KMZ(string kml, int epsg, List<List<Coordinate>> talhao, List<List<Coordinate>> terras, List<List<Coordinate>> plantio, List<List<Coordinate>> colheita, List<List<Coordinate>> manobra, List<List<object>> texts, List<List<Coordinate>> mercado, List<string> cTalhao, List<string> cTerras, List<string> cPlantio, List<string> cColheita, List<string> cManobra, List<string> cMercado, bool simplify)
        {
            XNamespace k = "http://www.opengis.net/kml/2.2";
            string Coords(IEnumerable<Coordinate> cs) => string.Join(" ", cs.Select(c => c.X.ToString("0.########", INVARIANT) + "," + c.Y.ToString("0.########", INVARIANT) + ",0"));
            var doc = new XElement(k + "Document", new XElement(k + "name", Path.GetFileNameWithoutExtension(kml)));
            var groups = new[] { ("TALHAO", talhao, cTalhao), ("TERRAS", terras, cTerras), ("PLANTIO", plantio, cPlantio), ("COLHEITA", colheita, cColheita), ("MANOBRA", manobra, cManobra), ("MERCADO", mercado, cMercado) };
            foreach (var (name, items, colours) in groups)
            {
                if (items.Count == 0) continue;
                var folder = new XElement(k + "Folder", new XElement(k + "name", name));
                for (int i = 0; i < items.Count; i++)
                {
                    bool closed = items[i].Count > 3 && items[i][0].Equals2D(items[i][items[i].Count - 1]);
                    var pts = Publishable(items[i], epsg, simplify, closed);
                    XElement geometry = closed
                        ? new XElement(k + "Polygon", new XElement(k + "outerBoundaryIs", new XElement(k + "LinearRing", new XElement(k + "coordinates", Coords(pts)))))
                        : new XElement(k + "LineString", new XElement(k + "coordinates", Coords(pts)));
                    var style = new XElement(k + "Style", new XElement(k + "LineStyle", new XElement(k + "color", colours[i]), new XElement(k + "width", 2)));
                    if (closed) style.Add(new XElement(k + "PolyStyle", new XElement(k + "fill", 0)));
                    folder.Add(new XElement(k + "Placemark", new XElement(k + "name", name + " " + (i + 1)), style, geometry));
                }
                doc.Add(folder);
            }
            if (texts.Count > 0)
            {
                var folder = new XElement(k + "Folder", new XElement(k + "name", "TEXTOS"));
                foreach (var t in texts)
                    folder.Add(new XElement(k + "Placemark", new XElement(k + "name", (string)t[1]),
                        new XElement(k + "Style", new XElement(k + "IconStyle", new XElement(k + "scale", 0)), new XElement(k + "LabelStyle", new XElement(k + "color", (string)t[2]))),
                        new XElement(k + "Point", new XElement(k + "coordinates", Coords(ToWgs84(new List<Coordinate> { (Coordinate)t[0] }, epsg))))));
                doc.Add(folder);
            }
            new XDocument(new XElement(k + "kml", doc)).Save(kml);
        }

        /// <summary>The line (or ring) in WGS 84 longitude/latitude, simplified first (Douglas-Peucker) when asked.</summary>
        static List<Coordinate> Publishable(List<Coordinate> line, int epsg, bool simplify, bool ring)
        {
            var cs = line.Select(c => new Coordinate(c.X, c.Y)).ToList();
            if (ring && cs.Count > 2 && !cs[0].Equals2D(cs[cs.Count - 1])) cs.Add(cs[0].Copy());
            if (simplify && cs.Count > 2)
            {
                var g = ring && cs.Count >= 4 ? (Geometry)new GeometryFactory().CreatePolygon(cs.ToArray()) : new GeometryFactory().CreateLineString(cs.ToArray());
                var s = DouglasPeuckerSimplifier.Simplify(g, PUBLISH_SIMPLIFY_TOL);
                if (!s.IsEmpty) cs = (s is Polygon p ? p.Shell.Coordinates : s.Coordinates).ToList();
            }
            return ToWgs84(cs, epsg);
        }

        static List<Coordinate> ToWgs84(List<Coordinate> cs, int epsg)
        {
            if (epsg == 4326 || cs.Count == 0) return cs;
            double[] xy = cs.SelectMany(c => new[] { c.X, c.Y }).ToArray();
            DotSpatial.Projections.Reproject.ReprojectPoints(xy, null, DotSpatial.Projections.ProjectionInfo.FromEpsgCode(epsg),
                DotSpatial.Projections.KnownCoordinateSystems.Geographic.World.WGS1984, 0, cs.Count);
            return Enumerable.Range(0, cs.Count).Select(i => new Coordinate(xy[2 * i], xy[2 * i + 1])).ToList();
        }

        /// <summary>
        /// Adds the object's tag to _CLA_DATA, or merges it into the tag of the same code (handle): its coordinates are
        /// replaced, and client/farm/field, type and group only where their flag is set (a new tag leaves the others
        /// empty). objType is the drawing object's kind (ADA open, BEX closed, FLG point).
        /// </summary>
        public static void AGE_ADD_CLASSIFICATION(APObject o, bool cft, bool type, bool group, string objType)
        {
            if (_CLA_DATA == null) _CLA_DATA = new CLASSIFICATION_DATA();
            var tag = _CLA_DATA.APObjects.FirstOrDefault(a => a.Code == o.Code);
            if (tag == null)
            {
                tag = new APObject { Code = o.Code, Client = "", Farm = "", Field = "", Type = "", Group = "", GroupNr = "" };
                _CLA_DATA.APObjects.Add(tag);
            }
            tag.Coords = o.Coords;
            if (cft) { tag.Client = o.Client ?? ""; tag.Farm = o.Farm ?? ""; tag.Field = o.Field ?? ""; }
            if (type) tag.Type = o.Type ?? "";
            if (group) tag.Group = o.Group ?? "";
            if (o.GroupNr != null) tag.GroupNr = o.GroupNr;
            if (o.Rate != null) tag.Rate = o.Rate;
        }

        /// <summary>
        /// A square thumbnail (256 pixels) of the ring, drawn in the colour r,g,b on a transparent ground, scaled to fit
        /// inside a margin of pad pixels, north up; filled unless fill is false.
        /// </summary>
        public static Bitmap AGE_BITMAP(List<Coordinate> ring, int r, int g, int b, int pad, bool fill = true)
        {
            const int size = 256;
            var bmp = new Bitmap(size, size);
            if (ring == null || ring.Count < 2) return bmp;
            double minX = ring.Min(c => c.X), maxX = ring.Max(c => c.X), minY = ring.Min(c => c.Y), maxY = ring.Max(c => c.Y);
            double extent = Math.Max(maxX - minX, maxY - minY), room = Math.Max(1, size - 2 * pad);
            double scale = extent > 0 ? room / extent : 1;
            double offX = pad + (room - (maxX - minX) * scale) / 2, offY = pad + (room - (maxY - minY) * scale) / 2;
            PointF[] px = ring.Select(c => new PointF((float)(offX + (c.X - minX) * scale), (float)(size - offY - (c.Y - minY) * scale))).ToArray();
            using (var gr = Graphics.FromImage(bmp))
            {
                gr.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
                if (fill && px.Length > 2)
                    using (var brush = new SolidBrush(System.Drawing.Color.FromArgb(r, g, b))) gr.FillPolygon(brush, px);
                using (var pen = new Pen(System.Drawing.Color.FromArgb(r, g, b), 2)) gr.DrawLines(pen, px);
            }
            return bmp;
        }

        public static string AGE_CLA_FILENAME;

        /// <summary>The ring's bounding box as a closed ring: (minX,minY), (maxX,minY), (maxX,maxY), (minX,maxY), (minX,minY).</summary>
        public static List<Coordinate> AGE_GET_BBOX(List<Coordinate> ring)
        {
            var env = new Envelope();
            foreach (var c in ring) env.ExpandToInclude(c);
            return new List<Coordinate> { new Coordinate(env.MinX, env.MinY), new Coordinate(env.MaxX, env.MinY), new Coordinate(env.MaxX, env.MaxY),
                new Coordinate(env.MinX, env.MaxY), new Coordinate(env.MinX, env.MinY) };
        }

        /// <summary>Loads the tag file AGE_CLA_FILENAME into _CLA_DATA (empty when there is no such file).</summary>
        public static void AGE_READ_CLASSIFICATION()
        {
            _CLA_DATA = File.Exists(AGE_CLA_FILENAME)
                ? JsonConvert.DeserializeObject<CLASSIFICATION_DATA>(File.ReadAllText(AGE_CLA_FILENAME)) ?? new CLASSIFICATION_DATA()
                : new CLASSIFICATION_DATA();
        }

        /// <summary>Drops every tag of that code (handle) from _CLA_DATA.</summary>
        public static void AGE_REMOVE_CLASSIFICATION(string code)
        {
            _CLA_DATA?.APObjects.RemoveAll(a => a.Code == code);
        }

        /// <summary>Writes the rows as a CSV file (comma separated; a value holding a comma, quote or line break is quoted).</summary>
        public static void AGE_SAVE_CSV(List<List<string>> rows, string path)
        {
            string Cell(string v) => v == null ? "" : v.IndexOfAny(new[] { ',', '"', '\n', '\r' }) >= 0 ? "\"" + v.Replace("\"", "\"\"") + "\"" : v;
            File.WriteAllLines(path, rows.Select(row => string.Join(",", row.Select(Cell))), Encoding.UTF8);
        }

        /// <summary>
        /// Whether the target (kind "CURVA": a polyline, "PONTO": a point) touches, crosses or lies in the polygon ring.
        /// A ring of fewer than three distinct vertices or an empty target touches nothing.
        /// </summary>
        public static bool AGE_TOUCHES(List<Coordinate> polygon, List<Coordinate> target, string kind)
        {
            var gf = new GeometryFactory();
            var ring = polygon.Select(c => new Coordinate(c.X, c.Y)).ToList();
            if (ring.Count > 0 && !ring[0].Equals2D(ring[ring.Count - 1])) ring.Add(ring[0].Copy());
            if (ring.Count < 4 || target == null || target.Count == 0) return false;
            Geometry area = gf.CreatePolygon(ring.ToArray());
            if (!area.IsValid) area = area.Buffer(0);
            Geometry other = kind == "PONTO" || target.Count == 1 ? (Geometry)gf.CreatePoint(target[0]) : gf.CreateLineString(target.ToArray());
            return area.Intersects(other);
        }

        /// <summary>Saves _CLA_DATA to the tag file AGE_CLA_FILENAME.</summary>
        public static void AGE_WRITE_CLASSIFICATION()
        {
            File.WriteAllText(AGE_CLA_FILENAME, JsonConvert.SerializeObject(_CLA_DATA ?? new CLASSIFICATION_DATA(), Formatting.Indented));
        }

        /// <summary>The program's data folder, where CBMP saves its thumbnail.</summary>
        const string DATA_FOLDER = @"c:\teltano\AgroCAD\Data";

        /// <summary>Saves the thumbnail's ring beside it (THUMB.txt in the data folder, made if missing), a line "X;Y" a vertex.</summary>
        public static void AGE_WRITE_COORDS(List<Teltano.FieldData.Point> ring)
        {
            string file = Path.Combine(DATA_FOLDER, "THUMB.txt");
            Directory.CreateDirectory(Path.GetDirectoryName(file));
            File.WriteAllLines(file, ring.Select(p => p.X.ToString("0.0000", INVARIANT) + ";" + p.Y.ToString("0.0000", INVARIANT)));
        }

        public static LEGEND_DATA FAIXAS_TEMATICAS;
        public static CLASSIFICATION_DATA _CLA_DATA;
    }

    public partial class AUTOCAD
    {
        /// <summary>
        /// Publishes the selected polylines to Google Earth: one KML, named by the user, with each polyline in the group of
        /// its layer (fields, terraces, planting, harvest, manoeuvres, others) and its colour.
        /// </summary>
        public void aePublishGoogle(bool simplify)
        {
            Document doc = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument;
            Editor ed = doc.Editor;
            var sel = ed.GetSelection(new SelectionFilter(new[] { new TypedValue((int)DxfCode.Start, "LWPOLYLINE") }));
            if (sel.Status != PromptStatus.OK) return;
            var dialog = new SaveFileDialog { Filter = "Google Earth (*.kml)|*.kml", InitialDirectory = @"c:\teltano\agrocad\data\" };
            if (dialog.ShowDialog() != DialogResult.OK) return;
            var (layers, colours) = LayerColors(doc.Database);
            string[] names = { AGENGINE.LAY_FIELDS, AGENGINE.LAY_TERRACES, AGENGINE.LAY_GUIDELINES, AGENGINE.LAY_CROPLINES, AGENGINE.LAY_OPTIMIZED_GUIDELINES };
            var groups = Enumerable.Range(0, 6).Select(i => new List<List<Coordinate>>()).ToArray();
            var kmlColours = Enumerable.Range(0, 6).Select(i => new List<string>()).ToArray();
            using (Transaction tr = doc.TransactionManager.StartTransaction())
            {
                foreach (ObjectId id in sel.Value.GetObjectIds())
                {
                    var pl = (Polyline)tr.GetObject(id, OpenMode.ForRead);
                    var cs = Enumerable.Range(0, pl.NumberOfVertices).Select(v => new Coordinate(pl.GetPoint2dAt(v).X, pl.GetPoint2dAt(v).Y)).ToList();
                    if (pl.Closed) cs.Add(cs[0]);
                    int group = Array.FindIndex(names, n => string.Equals(n, pl.Layer, StringComparison.OrdinalIgnoreCase));
                    if (group < 0) group = 5;
                    var c = System.Drawing.Color.FromArgb(pl.Color.IsByLayer ? colours[layers.IndexOf(pl.Layer)] : pl.Color.ColorValue.ToArgb());
                    groups[group].Add(cs);
                    kmlColours[group].Add("FF" + c.B.ToString("X2") + c.G.ToString("X2") + c.R.ToString("X2"));
                }
                tr.Commit();
            }
            AGENGINE.AE_WRITE_KMZ(dialog.FileName, Convert.ToInt32(COORDINATES.AE_EPSG_CODE), groups[0], groups[1], groups[2], groups[3], groups[4], new List<List<object>>(), groups[5],
                kmlColours[0], kmlColours[1], kmlColours[2], kmlColours[3], kmlColours[4], kmlColours[5], simplify);
            MessageBox.Show(AGK_Translation_Loader.I18n.TXT("@PUBLISH_string1"), AGK_Translation_Loader.I18n.TXT("@PUBLISH_string2"), MessageBoxButtons.OK, MessageBoxIcon.Information);
        }
    }

    static class ClassificationLayout
    {
        /// <summary>A caption (I18n key "@FORM_name") and the control beside it, in the next row.</summary>
        public static T Row<T>(Form f, T c) where T : Control
        {
            int y = 12 + 30 * f.Controls.OfType<Label>().Count();
            f.Controls.Add(new Label { Text = AGK_Translation_Loader.I18n.TXT("@" + f.Name + "_" + c.Name), Location = new System.Drawing.Point(12, y + 3), Width = 190 });
            c.Location = new System.Drawing.Point(210, y);
            if (!(c is CheckBox)) c.Width = 160;
            f.Controls.Add(c);
            return c;
        }

        /// <summary>A row of buttons under the controls, each closing the dialog with its code (0 cancels) after onClick;
        /// until one is pressed the result is a cancel (closing the window gives RETURN 0).</summary>
        public static void Buttons(Form f, Action<int> onClick, params (string name, int code)[] buttons)
        {
            onClick(0);
            int y = 20 + Math.Max(30 * f.Controls.OfType<Label>().Count(), f.Controls.Cast<Control>().Select(c => c.Bottom).DefaultIfEmpty(0).Max()), x = 12;
            foreach (var (name, code) in buttons)
            {
                var b = new Button { Name = name, Text = AGK_Translation_Loader.I18n.TXT("@" + f.Name + "_" + name), Location = new System.Drawing.Point(x, y), Width = 110 };
                b.Click += (s, e) => { onClick(code); f.DialogResult = code == 0 ? DialogResult.Cancel : DialogResult.OK; f.Close(); };
                f.Controls.Add(b);
                if (code == 0) f.CancelButton = b;
                x += 115;
            }
            f.Text = AGK_Translation_Loader.I18n.TXT("@" + f.Name + "_" + f.Name);
            f.FormBorderStyle = FormBorderStyle.FixedDialog;
            f.MaximizeBox = f.MinimizeBox = false;
            f.ClientSize = new Size(Math.Max(390, x + 12), y + 45);
            f.StartPosition = FormStartPosition.CenterScreen;
        }

        public static TextBox Text(Form f, string name, string key) => Row(f, new TextBox { Name = name, Text = AGENGINE.AGE_GETKEY(key, "") });

        public static CheckBox Check(Form f, string name, string key, bool dflt) =>
            Row(f, new CheckBox { Name = name, AutoSize = true, Checked = AGENGINE.AGE_GETKEY(key, dflt ? "1" : "0") == "1" });
    }

    /// <summary>
    /// GOCLA: the tag to apply (type, group, client/farm/field, each with its flag); RETURN 1 applies it to picked objects,
    /// -1 removes picked objects' tags, 2/3/4 colour the drawing by client-farm-field, type or group, 0 closes.
    /// </summary>
    public partial class CFT_MANAGER : Form
    {
        public static readonly string[] TYPES = { "BEX", "BIN", "BIP", "HBE", "HBI", "ADA", "CAB", "LAB", "FLG" };

        public CFT_MANAGER() { Name = "CFT_MANAGER"; }

        protected override void OnLoad(EventArgs e)
        {
            var client = ClassificationLayout.Text(this, "txtClient", "CLA_01");
            var farm = ClassificationLayout.Text(this, "txtFarm", "CLA_02");
            var field = ClassificationLayout.Text(this, "txtField", "CLA_03");
            var cft = ClassificationLayout.Check(this, "chkCFT", "CLA_04", true);
            var type = ClassificationLayout.Row(this, new ComboBox { Name = "cmbType", DropDownStyle = ComboBoxStyle.DropDownList });
            type.Items.AddRange(TYPES);
            type.SelectedIndex = Math.Max(0, Array.IndexOf(TYPES, AGENGINE.AGE_GETKEY("CLA_05", "BEX")));
            var bType = ClassificationLayout.Check(this, "chkType", "CLA_06", true);
            var group = ClassificationLayout.Text(this, "txtGroup", "CLA_07");
            var bGroup = ClassificationLayout.Check(this, "chkGroup", "CLA_08", false);
            ClassificationLayout.Buttons(this, code =>
            {
                var ret = new CLASSIFICATION_RET { RETURN = code };
                if (code == 1)
                {
                    ret.Client = client.Text.Trim(); ret.Farm = farm.Text.Trim(); ret.Field = field.Text.Trim();
                    ret.Type = (string)type.SelectedItem; ret.Group = group.Text.Trim();
                    ret.b_CFT = cft.Checked; ret.b_Type = bType.Checked; ret.b_Group = bGroup.Checked;
                    string[] values = { ret.Client, ret.Farm, ret.Field, cft.Checked ? "1" : "0", ret.Type, bType.Checked ? "1" : "0", ret.Group, bGroup.Checked ? "1" : "0" };
                    for (int i = 0; i < values.Length; i++) AGENGINE.AGE_SETKEY("CLA_0" + (i + 1), values[i]);
                }
                AGENGINE._classificationRet = ret;
            }, ("btnApply", 1), ("btnRemove", -1), ("btnThemeCFT", 2), ("btnThemeType", 3), ("btnThemeGroup", 4), ("btnClose", 0));
            base.OnLoad(e);
        }
    }

    /// <summary>GOMAT: the layer the picked polylines go to (a standard one takes its colour), the colour, and whether only
    /// polylines drawn back to their start count; RETURN 1 applies, 0 closes.</summary>
    public partial class CUSTOM_BRUSH : Form
    {
        public CUSTOM_BRUSH() { Name = "CUSTOM_BRUSH"; }

        protected override void OnLoad(EventArgs e)
        {
            var standard = new Dictionary<string, System.Drawing.Color>(StringComparer.OrdinalIgnoreCase);
            foreach (var f in typeof(AGENGINE).GetFields().Where(f => f.Name.StartsWith("LAY_")))
                if (f.GetValue(null) is string layer && typeof(AGENGINE).GetField("RGB_" + f.Name.Substring(4)) is var rgb && rgb != null)
                    standard[layer] = (System.Drawing.Color)rgb.GetValue(null);
            var name = ClassificationLayout.Row(this, new ComboBox { Name = "cmbName", Text = AGENGINE.AGE_GETKEY("BRU_01", AGENGINE.LAY_FIELDS) });
            name.Items.AddRange(standard.Keys.OrderBy(k => k).ToArray());
            var colour = ClassificationLayout.Row(this, new Button { Name = "btnColor", FlatStyle = FlatStyle.Flat, BackColor = AGENGINE.AGE_STR2COLOR(AGENGINE.AGE_GETKEY("BRU_02", "255,255,255")) });
            colour.Click += (s, a) =>
            {
                using (var pick = new ColorDialog { Color = colour.BackColor })
                    if (pick.ShowDialog(this) == DialogResult.OK) colour.BackColor = pick.Color;
            };
            name.TextChanged += (s, a) => { if (standard.TryGetValue(name.Text, out var c)) colour.BackColor = c; };
            var closed = ClassificationLayout.Check(this, "chkClosedOnly", "BRU_03", false);
            ClassificationLayout.Buttons(this, code =>
            {
                var c = colour.BackColor;
                if (code == 1)
                {
                    AGENGINE.AGE_SETKEY("BRU_01", name.Text.Trim());
                    AGENGINE.AGE_SETKEY("BRU_02", c.R + "," + c.G + "," + c.B);
                    AGENGINE.AGE_SETKEY("BRU_03", closed.Checked ? "1" : "0");
                }
                AGENGINE._brushesRet = code == 0 ? new BRUSHES_RET() : new BRUSHES_RET { RETURN = 1, NAME = name.Text.Trim(), COLOR = System.Drawing.Color.FromArgb(c.R, c.G, c.B), CLOSEDONLY = closed.Checked };
            }, ("btnOK", 1), ("btnCancel", 0));
            base.OnLoad(e);
        }
    }

    /// <summary>The thematic map's classes (FAIXAS_TEMATICAS: colour, label, objects, vertices); RETURN 1 inserts the
    /// legend in the drawing, -1 goes back to the classification, 0 closes.</summary>
    public partial class LEGENDA : Form
    {
        public LEGENDA() { Name = "LEGENDA"; }

        protected override void OnLoad(EventArgs e)
        {
            var list = new ListView { Name = "lvClasses", View = View.Details, FullRowSelect = true, Location = new System.Drawing.Point(12, 12), Size = new Size(460, 220) };
            foreach (string column in new[] { "colLabel", "colItems", "colVertices" })
                list.Columns.Add(AGK_Translation_Loader.I18n.TXT("@LEGENDA_" + column), column == "colLabel" ? 260 : 90);
            foreach (var item in AGENGINE.FAIXAS_TEMATICAS?.THEMEDATA ?? new List<ThematicItem>())
                list.Items.Add(new ListViewItem(new[] { item.Label, item.Items.ToString(), item.Vertices.ToString(CultureInfo.InvariantCulture) }) { BackColor = item.COR, UseItemStyleForSubItems = false });
            Controls.Add(list);
            ClassificationLayout.Buttons(this, code => AGENGINE._legendaRet = new LEGENDA_RET { RETURN = code }, ("btnInsert", 1), ("btnBack", -1), ("btnClose", 0));
            base.OnLoad(e);
        }
    }

    /// <summary>K60PUB: where to publish (RETURN 1 web maps, 2 Google Earth, 3 KML per farm) and whether lines are
    /// simplified first; 0 cancels.</summary>
    public partial class PUBLISH : Form
    {
        public PUBLISH() { Name = "PUBLISH"; }

        protected override void OnLoad(EventArgs e)
        {
            string last = AGENGINE.AGE_GETKEY("PUB_01", "1");
            var targets = new[] { "rbMaps", "rbGoogle", "rbCFT" }.Select((n, i) => ClassificationLayout.Row(this, new RadioButton { Name = n, AutoSize = true, Checked = last == (i + 1).ToString() })).ToList();
            var simplify = ClassificationLayout.Check(this, "chkSimplify", "PUB_02", false);
            ClassificationLayout.Buttons(this, code =>
            {
                int target = targets.FindIndex(t => t.Checked) + 1;
                if (code == 1) { AGENGINE.AGE_SETKEY("PUB_01", target.ToString()); AGENGINE.AGE_SETKEY("PUB_02", simplify.Checked ? "1" : "0"); }
                AGENGINE._publishRet = new PUBLISH_RET { RETURN = code == 1 ? target : 0, SIMPLIFICAR = simplify.Checked };
            }, ("btnOK", 1), ("btnCancel", 0));
            base.OnLoad(e);
        }
    }

    public class CLASSIFICATION_RET
    {
        public int RETURN;
        public string Type, Group, Field, Farm, Client;
        public bool b_CFT, b_Type, b_Group;
    }

    public class BRUSHES_RET
    {
        public int RETURN;
        public string NAME;
        public System.Drawing.Color COLOR;
        public bool CLOSEDONLY;
    }

    public class LEGENDA_RET
    {
        public int RETURN;
    }

    public class PUBLISH_RET
    {
        public int RETURN;
        public bool SIMPLIFICAR;
    }

    /// <summary>Tag record of one drawing object (classification).</summary>
    public class APObject
    {
        public string Type, Group, GroupNr, Field, Farm, Client, Code;
        public List<Teltano.FieldData.Point> Coords;
        public double? Rate;
    }

    /// <summary>The classification loaded from the drawing's .AGM file.</summary>
    public class CLASSIFICATION_DATA
    {
        public List<APObject> APObjects = new List<APObject>();

        /// <summary>
        /// The fields of a tag file: one a client/farm/field, holding its tagged objects by type: BEX/BIN/BIP boundaries
        /// (external, internal, internal passable), HBE/HBI headlands, ADA adaptive curves (by group), CAB AB curves, LAB AB
        /// lines (first to last vertex), FLG flags. Untyped tags belong to no field element.
        /// </summary>
        public static List<Teltano.FieldData.Field> ToLFields(string agmFile)
        {
            var data = JsonConvert.DeserializeObject<CLASSIFICATION_DATA>(File.ReadAllText(agmFile)) ?? new CLASSIFICATION_DATA();
            var fields = new List<Teltano.FieldData.Field>();
            string Name(string s) => string.IsNullOrWhiteSpace(s) ? "NoName" : s.Trim();
            foreach (var o in data.APObjects.Where(a => !string.IsNullOrEmpty(a.Type) && a.Coords != null && a.Coords.Count > 0))
            {
                var field = fields.FirstOrDefault(f => f.ClientName == Name(o.Client) && f.FarmName == Name(o.Farm) && f.FieldName == Name(o.Field));
                if (field == null) fields.Add(field = new Teltano.FieldData.Field { ClientName = Name(o.Client), FarmName = Name(o.Farm), FieldName = Name(o.Field) });
                var pts = o.Coords.Select(p => new Teltano.FieldData.Point(p.X, p.Y, p.Z)).ToList();
                double length = pts.Skip(1).Select((p, i) => Math.Sqrt(Math.Pow(p.X - pts[i].X, 2) + Math.Pow(p.Y - pts[i].Y, 2))).Sum();
                double Heading(Teltano.FieldData.Point a, Teltano.FieldData.Point b) => (Math.Atan2(b.X - a.X, b.Y - a.Y) * 180 / Math.PI + 360) % 360;
                switch (o.Type.ToUpperInvariant())
                {
                    case "BEX": case "BIN": case "BIP":
                    case "HBE": case "HBI":
                        if (pts.Count > 2 && (pts[0].X != pts.Last().X || pts[0].Y != pts.Last().Y)) pts.Add(new Teltano.FieldData.Point(pts[0].X, pts[0].Y, pts[0].Z));
                        var kind = o.Type.ToUpperInvariant() == "BEX" || o.Type.ToUpperInvariant() == "HBE" ? Teltano.FieldData.Boundary.BoundaryType.External : Teltano.FieldData.Boundary.BoundaryType.Internal;
                        if (o.Type.ToUpperInvariant().StartsWith("H"))
                            field.Headlands.Add(new Teltano.FieldData.Headland { Type = kind, Points = pts, Name = o.Group, Rate = o.Rate });
                        else
                            field.Boundaries.Add(new Teltano.FieldData.Boundary
                            {
                                Type = kind, Points = pts, Name = o.Group, Rate = o.Rate, Passable = o.Type.ToUpperInvariant() == "BIP",
                                Area = pts.Count > 3 ? new GeometryFactory().CreatePolygon(pts.Select(p => new Coordinate(p.X, p.Y)).ToArray()).Area : 0
                            });
                        break;
                    case "ADA":
                        field.Adaptives.Add(new Teltano.FieldData.AdaptiveCurve { Points = pts, Group = string.IsNullOrEmpty(o.Group) ? o.GroupNr : o.Group, Name = o.Group, Length = length });
                        break;
                    case "CAB":
                        field.ABCurves.Add(new Teltano.FieldData.ABCurve { Points = pts, Name = o.Group, Length = length, Heading = pts.Count > 1 ? Heading(pts[0], pts.Last()) : 0 });
                        break;
                    case "LAB":
                        field.ABLines.Add(new Teltano.FieldData.ABLine { A = pts[0], B = pts.Last(), Name = o.Group, Length = length, Heading = pts.Count > 1 ? Heading(pts[0], pts.Last()) : 0 });
                        break;
                    default:
                        field.Flags.Add(new Teltano.FieldData.Flag { Point = pts[0], Name = string.IsNullOrEmpty(o.Group) ? o.Type : o.Group });
                        break;
                }
            }
            return fields;
        }
    }

    /// <summary>Classes of the thematic map legend.</summary>
    public class LEGEND_DATA
    {
        public List<ThematicItem> THEMEDATA = new List<ThematicItem>();
    }

    public class ThematicItem
    {
        public string Label;
        public int Items;
        public double Vertices;
        public System.Drawing.Color COR;
    }

    /// <summary>Notice that the published map's link was copied (to the clipboard), shown for a moment.</summary>
    public partial class COPYCLIP : Form
    {
        public COPYCLIP() { Name = "COPYCLIP"; }

        protected override void OnLoad(EventArgs e)
        {
            string link = Clipboard.ContainsText() ? Clipboard.GetText() : "";
            Controls.Add(new Label { Name = "lblCopied", Text = AGK_Translation_Loader.I18n.TXT("@COPYCLIP_lblCopied") + "\n" + link, Dock = DockStyle.Fill, TextAlign = ContentAlignment.MiddleCenter });
            Text = AGK_Translation_Loader.I18n.TXT("@COPYCLIP_COPYCLIP");
            FormBorderStyle = FormBorderStyle.FixedToolWindow;
            ClientSize = new Size(360, 70);
            StartPosition = FormStartPosition.CenterScreen;
            TopMost = true;
            base.OnLoad(e);
        }
    }
}
