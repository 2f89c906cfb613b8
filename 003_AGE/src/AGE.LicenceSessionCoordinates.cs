// Licence, licensed areas, coordinates, session & UI: engine members, dialogs, result holders and AUTOCAD helpers.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Geometry;
using NetTopologySuite.Geometries;
using NetTopologySuite.IO;
using DotSpatial.Projections;
using Coordinate = NetTopologySuite.Geometries.Coordinate;
using Point = NetTopologySuite.Geometries.Point;
using Polyline = Autodesk.AutoCAD.DatabaseServices.Polyline;

namespace AGE
{
    public static partial class AGENGINE
    {
        public static FUN_RET _funRet = new FUN_RET();
        public static HELP_RET _helpRet = new HELP_RET();
        public static MANAGER_RET _managerRet = new MANAGER_RET();
        public static MAPGRID_RET _mapgridRet = new MAPGRID_RET();

        /// <summary>
        /// The polygon rings (outer and inner, each a LinearRing) of a KML file, or of the first .kml inside a KMZ, moved from
        /// longitude/latitude (WGS 84) to the system epsg; the closing vertex that repeats the first is left out.
        /// </summary>
        public static List<List<Coordinate>> AE_READ_KML(string kml, int epsg)
        {
            XDocument doc;
            if (kml.EndsWith(".kmz", StringComparison.OrdinalIgnoreCase))
                using (var zip = System.IO.Compression.ZipFile.OpenRead(kml))
                using (var s = zip.Entries.First(e => e.FullName.EndsWith(".kml", StringComparison.OrdinalIgnoreCase)).Open())
                    doc = XDocument.Load(s);
            else doc = XDocument.Load(kml);
            var res = new List<List<Coordinate>>();
            foreach (var ring in doc.Descendants().Where(e => e.Name.LocalName == "LinearRing"))
            {
                var text = ring.Elements().FirstOrDefault(e => e.Name.LocalName == "coordinates")?.Value ?? "";
                var pts = text.Split(new[] { ' ', '\t', '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries)
                    .Select(t => t.Split(',')).Select(v => new Coordinate(double.Parse(v[0], INVARIANT), double.Parse(v[1], INVARIANT))).ToList();
                if (pts.Count > 1 && pts[0].Equals2D(pts[pts.Count - 1])) pts.RemoveAt(pts.Count - 1);
                res.Add(epsg == 4326 ? pts : Reproject(pts, 4326, epsg));
            }
            return res;
        }

        /// <summary>The points moved from the system csIn to csOut (EPSG codes).</summary>
        static List<Coordinate> Reproject(List<Coordinate> pts, int csIn, int csOut)
        {
            double[] xy = pts.SelectMany(p => new[] { p.X, p.Y }).ToArray();
            DotSpatial.Projections.Reproject.ReprojectPoints(xy, null, ProjectionInfo.FromEpsgCode(csIn), ProjectionInfo.FromEpsgCode(csOut), 0, pts.Count);
            return Enumerable.Range(0, pts.Count).Select(i => new Coordinate(xy[2 * i], xy[2 * i + 1])).ToList();
        }

        public static List<string> AGE_ALLOWED_DESCRIPTIONS;
        public static List<List<Teltano.FieldData.Point>> AGE_ALLOWED_LIMITS;

        /// <summary>Decimal degrees as degrees, minutes and seconds: -22.5 gives -22° 30' 00.00" (seconds rounded to 2 decimals).</summary>
        public static string AGE_DECIMAL_DMS(double deg)
        {
            double a = Math.Abs(deg);
            int d = (int)a, m = (int)((a - d) * 60);
            double s = Math.Round(((a - d) * 60 - m) * 60, 2);
            if (s >= 60) { s -= 60; m++; }
            if (m >= 60) { m -= 60; d++; }
            return (deg < 0 ? "-" : "") + d + "° " + m.ToString("00") + "' " + s.ToString("00.00", INVARIANT) + "\"";
        }

        /// <summary>
        /// True when some ring is not covered by the licensed boundaries (AGE_ALLOWED_LIMITS): a ring is covered when, against
        /// one of them grown by tol, no more than frac of it lies outside (AGE_CHECK with 1 - frac, closed and strict as
        /// given). Rings and boundaries of fewer than 3 distinct points enclose nothing and are left out.
        /// </summary>
        public static bool AGE_FILTER_CANDIDATES(List<List<Teltano.FieldData.Point>> rings, double tol, double frac, bool closed, bool strict)
        {
            List<Coordinate> Coords(List<Teltano.FieldData.Point> r) => r.Select(p => new Coordinate(p.X, p.Y)).ToList();
            bool Area(List<Coordinate> r) => r.Distinct().Count() >= 3;
            var limits = (AGE_ALLOWED_LIMITS ?? new List<List<Teltano.FieldData.Point>>()).Select(Coords).Where(Area).ToList();
            return rings.Select(Coords).Where(Area).Any(r => !limits.Any(l => AGE_CHECK(l, r, tol, 1 - frac, closed, strict)));
        }

        /// <summary>The points (in the system epsg) as longitude (X) and latitude (Y) of WGS 84.</summary>
        public static List<Coordinate> AGE_GET_LL(List<Coordinate> pts, int epsg) =>
            ProjectionInfo.FromEpsgCode(epsg).IsLatLon ? pts.Select(p => new Coordinate(p.X, p.Y)).ToList() : Reproject(pts, epsg, 4326);

        /// <summary>
        /// A coordinate grid over the window p1-p2 (any two opposite corners): hLines are the lines at each multiple of dx
        /// across it (constant X, from bottom to top), vLines those at each multiple of dy (constant Y, from left to right);
        /// each line's labels hold its coordinate with decimals digits, or geoDecimals when the window is in degrees of
        /// latitude and longitude. A spacing of 0 or less gives no lines that way.
        /// </summary>
        public static (List<List<Coordinate>> hLines, List<List<Coordinate>> vLines, List<List<string>> hLabels, List<List<string>> vLabels) AGE_GRID_COORDS(Coordinate p1, Coordinate p2, double dx, double dy, int decimals, int geoDecimals)
        {
            double x0 = Math.Min(p1.X, p2.X), x1 = Math.Max(p1.X, p2.X), y0 = Math.Min(p1.Y, p2.Y), y1 = Math.Max(p1.Y, p2.Y);
            bool geo = Math.Abs(p1.X) <= 180 && Math.Abs(p2.X) <= 180 && Math.Abs(p1.Y) <= 90 && Math.Abs(p2.Y) <= 90;
            string fmt = "F" + (geo ? geoDecimals : decimals);
            var res = (new List<List<Coordinate>>(), new List<List<Coordinate>>(), new List<List<string>>(), new List<List<string>>());
            for (double k = Math.Ceiling(x0 / dx); dx > 0 && k * dx <= x1 + 1e-9; k++)
            {
                res.Item1.Add(new List<Coordinate> { new Coordinate(k * dx, y0), new Coordinate(k * dx, y1) });
                res.Item3.Add(new List<string> { (k * dx).ToString(fmt, INVARIANT) });
            }
            for (double k = Math.Ceiling(y0 / dy); dy > 0 && k * dy <= y1 + 1e-9; k++)
            {
                res.Item2.Add(new List<Coordinate> { new Coordinate(x0, k * dy), new Coordinate(x1, k * dy) });
                res.Item4.Add(new List<string> { (k * dy).ToString(fmt, INVARIANT) });
            }
            return res;
        }

        /// <summary>
        /// The help index: one row per topic element of the XML's root, its TITLE, KEYWORDS, DESCRIPTION, LINK, TYPE (TUTORIAL or
        /// COMMAND), DATE and IMAGE, in that order ("" for one it lacks). Without the file, the copy shipped beside AGE.dll.
        /// </summary>
        public static List<List<string>> AGE_READ_XML_HELP(string xml)
        {
            if (!File.Exists(xml)) xml = Path.Combine(Path.GetDirectoryName(typeof(AGENGINE).Assembly.Location), Path.GetFileName(xml.Replace('\\', '/')));
            string[] fields = { "TITLE", "KEYWORDS", "DESCRIPTION", "LINK", "TYPE", "DATE", "IMAGE" };
            return XDocument.Load(xml).Root.Elements().Select(t => fields.Select(f => t.Element(f)?.Value.Trim() ?? "").ToList()).ToList();
        }

        public static bool CSSYS_UPDATE;
    }

    public partial class AUTOCAD
    {
        /// <summary>Draws the lines of each line-bank file (aeSaveLines), each on its layer, made when the drawing lacks it.</summary>
        public void aeImportLines(List<string> files)
        {
            var reader = new WKTReader();
            Database db = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument.Database;
            int n = 0;
            foreach (string file in files ?? new List<string>())
                foreach (string line in File.ReadAllLines(file).Where(l => l.Contains('\t')))
                {
                    string layer = line.Substring(0, line.IndexOf('\t'));
                    var geom = reader.Read(line.Substring(line.IndexOf('\t') + 1));
                    bool has;
                    using (var tr = db.TransactionManager.StartTransaction())
                        has = ((LayerTable)tr.GetObject(db.LayerTableId, OpenMode.ForRead)).Has(layer);
                    if (!has) Cria_Layer(layer, AGENGINE.RGB_GUIDELINES);
                    bool closed = geom is LinearRing;
                    var pts = geom.Coordinates.ToList();
                    if (closed) pts.RemoveAt(pts.Count - 1);
                    if (!CriaPlineLayer(pts, layer, 0, closed).IsNull) n++;
                }
            Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument.Editor.WriteMessage("\n" + n + " linhas importadas.");
        }

        /// <summary>
        /// Saves the selected polylines in the line bank: the file root\safra\NAME.txt (NAME asked, the drawing's name by default),
        /// a line per polyline with its layer, a tab and its shape as WKT (LINEARRING when closed).
        /// </summary>
        public void aeSaveLines(string safra, string root)
        {
            Document doc = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument;
            Editor ed = doc.Editor;
            var psr = ed.GetSelection(new SelectionFilter(new[] { new TypedValue((int)DxfCode.Start, "LWPOLYLINE") }));
            if (psr.Status != PromptStatus.OK) return;
            var pso = new PromptStringOptions("\nNome do arquivo: ") { AllowSpaces = true, DefaultValue = Path.GetFileNameWithoutExtension(doc.Name), UseDefaultValue = true };
            var name = ed.GetString(pso);
            if (name.Status != PromptStatus.OK) return;
            var gf = new GeometryFactory();
            var lines = new List<string>();
            using (var tr = doc.Database.TransactionManager.StartTransaction())
            {
                foreach (ObjectId id in psr.Value.GetObjectIds())
                {
                    var pl = (Polyline)tr.GetObject(id, OpenMode.ForRead);
                    var pts = Enumerable.Range(0, pl.NumberOfVertices).Select(i => new Coordinate(pl.GetPoint2dAt(i).X, pl.GetPoint2dAt(i).Y)).ToList();
                    if (pl.Closed) pts.Add(pts[0]);
                    Geometry g = pl.Closed && pts.Count >= 4 ? gf.CreateLinearRing(pts.ToArray()) : (Geometry)gf.CreateLineString(pts.ToArray());
                    lines.Add(pl.Layer + "\t" + g.AsText());
                }
                tr.Commit();
            }
            string folder = Path.Combine(root, safra);
            Directory.CreateDirectory(folder);
            string file = Path.Combine(folder, name.StringResult + ".txt");
            File.WriteAllLines(file, lines);
            ed.WriteMessage("\n" + lines.Count + " linhas salvas em " + file);
        }
    }

    /// <summary>002's help window: its DPI from its screen's graphics (Mono's WinForms lacks Control.DeviceDpi).</summary>
    public partial class HELP
    {
        new int DeviceDpi { get { using (var g = CreateGraphics()) return (int)g.DpiX; } }
    }

    /// <summary>About box: the release (EZK_RELEASE, set before it opens) and the language of the menus, IDIOMAATUAL when it
    /// opens and IDIOMAEZ, the one chosen, when it closes.</summary>
    public partial class ABOUT : Form
    {
        public static string EZK_RELEASE;
        public static string IDIOMAATUAL;
        public static string IDIOMAEZ;
        ComboBox cmbIdioma;

        public ABOUT()
        {
            int y = 12;
            Controls.Add(new Label { Name = "lblRelease", Text = EZK_RELEASE, Location = new System.Drawing.Point(12, y), Size = new Size(356, 22) });
            y += 30;
            cmbIdioma = RowLayout.Row(this, "@ABOUT_lblIdioma", new ComboBox { Name = "cmbIdioma", DropDownStyle = ComboBoxStyle.DropDownList }, ref y);
            cmbIdioma.Items.AddRange(new object[] { "PT-BR", "EN-US", "ES" });
            AcceptButton = RowLayout.Button(this, "btnOK", "@ABOUT_btnOK", 12, y, (s, e) => Close(cmbIdioma.SelectedItem?.ToString() ?? IDIOMAATUAL, DialogResult.OK));
            CancelButton = RowLayout.Button(this, "btnCancel", "@ABOUT_btnCancel", 196, y, (s, e) => Close(IDIOMAATUAL, DialogResult.Cancel));
            RowLayout.Finish(this, "@ABOUT_ABOUT", y);
        }

        protected override void OnLoad(EventArgs e)
        {
            IDIOMAATUAL = IDIOMAEZ = AGENGINE.AGE_GETKEY("ABO_01", "PT-BR");
            cmbIdioma.SelectedItem = IDIOMAATUAL;
            base.OnLoad(e);
        }

        void Close(string idioma, DialogResult result)
        {
            IDIOMAEZ = idioma;
            AGENGINE.AGE_SETKEY("ABO_01", idioma);
            DialogResult = result;
            Close();
        }
    }

    /// <summary>
    /// Line bank ("banco consumo") under the root folder RAIZ, a folder per crop year: save the drawing's lines for the crop
    /// year SAFRA (RETURN 1) or import the files ticked in its list (RETURN 2, FILES); RETURN 0 on cancel.
    /// </summary>
    public partial class MANAGER : Form
    {
        public static string RAIZ;
        TextBox txtRaiz; ComboBox cmbSafra; CheckedListBox lstFiles;

        public MANAGER()
        {
            int y = 12;
            txtRaiz = RowLayout.Row(this, "@MANAGER_lblRaiz", new TextBox { Name = "txtRaiz" }, ref y);
            cmbSafra = RowLayout.Row(this, "@MANAGER_lblSafra", new ComboBox { Name = "cmbSafra" }, ref y);
            lstFiles = RowLayout.Row(this, "@MANAGER_lblFiles", new CheckedListBox { Name = "lstFiles", Height = 120, CheckOnClick = true }, ref y);
            txtRaiz.TextChanged += (s, e) => { cmbSafra.Items.Clear(); if (Directory.Exists(txtRaiz.Text)) cmbSafra.Items.AddRange(Directory.GetDirectories(txtRaiz.Text).Select(Path.GetFileName).ToArray<object>()); Fill(); };
            cmbSafra.TextChanged += (s, e) => Fill();
            AcceptButton = RowLayout.Button(this, "btnSave", "@MANAGER_btnSave", 12, y, (s, e) => Close(new MANAGER_RET { RETURN = 1, SAFRA = cmbSafra.Text }));
            RowLayout.Button(this, "btnImport", "@MANAGER_btnImport", 196, y, (s, e) =>
                Close(new MANAGER_RET { RETURN = 2, SAFRA = cmbSafra.Text, FILES = lstFiles.CheckedItems.Cast<string>().Select(f => Path.Combine(txtRaiz.Text, cmbSafra.Text, f)).ToList() }));
            y += 42;
            CancelButton = RowLayout.Button(this, "btnCancel", "@MANAGER_btnCancel", 196, y, (s, e) => Close(new MANAGER_RET { RETURN = 0 }));
            RowLayout.Finish(this, "@MANAGER_MANAGER", y);
        }

        void Fill()
        {
            lstFiles.Items.Clear();
            string folder = Path.Combine(txtRaiz.Text, cmbSafra.Text);
            if (cmbSafra.Text != "" && Directory.Exists(folder)) lstFiles.Items.AddRange(Directory.GetFiles(folder, "*.txt").Select(Path.GetFileName).OrderBy(f => f).ToArray<object>());
        }

        protected override void OnLoad(EventArgs e)
        {
            AGENGINE._managerRet = new MANAGER_RET { RETURN = 0 };
            txtRaiz.Text = RAIZ ?? AGENGINE.AGE_GETKEY("MNG_01", @"c:\teltano\agrocad\data\banco");
            cmbSafra.Text = AGENGINE.AGE_GETKEY("MNG_02", DateTime.Now.Year.ToString());
            base.OnLoad(e);
        }

        void Close(MANAGER_RET ret)
        {
            if (ret.RETURN != 0)
            {
                RAIZ = txtRaiz.Text;
                AGENGINE.AGE_SETKEY("MNG_01", RAIZ);
                AGENGINE.AGE_SETKEY("MNG_02", ret.SAFRA);
            }
            AGENGINE._managerRet = ret;
            DialogResult = ret.RETURN == 0 ? DialogResult.Cancel : DialogResult.OK;
            Close();
        }
    }

    /// <summary>Coordinate grid: spacing DX across and DY up, and the height HT of its labels.</summary>
    public partial class MAPGRID : Form
    {
        NumericUpDown nrDX, nrDY, nrHT;

        public MAPGRID()
        {
            int y = 12;
            nrDX = RowLayout.Row(this, "@MAPGRID_lblDX", RowLayout.Number("nrDX", 2, 1000000), ref y);
            nrDY = RowLayout.Row(this, "@MAPGRID_lblDY", RowLayout.Number("nrDY", 2, 1000000), ref y);
            nrHT = RowLayout.Row(this, "@MAPGRID_lblHT", RowLayout.Number("nrHT", 2, 10000), ref y);
            AcceptButton = RowLayout.Button(this, "btnOK", "@MAPGRID_btnOK", 12, y, (s, e) => Close(new MAPGRID_RET { RETURN = 1, DX = (double)nrDX.Value, DY = (double)nrDY.Value, HT = (double)nrHT.Value }));
            CancelButton = RowLayout.Button(this, "btnCancel", "@MAPGRID_btnCancel", 196, y, (s, e) => Close(new MAPGRID_RET { RETURN = 0 }));
            RowLayout.Finish(this, "@MAPGRID_MAPGRID", y);
        }

        protected override void OnLoad(EventArgs e)
        {
            AGENGINE._mapgridRet = new MAPGRID_RET { RETURN = 0 };
            nrDX.Value = RowLayout.Key("GRI_01", "1000", nrDX);
            nrDY.Value = RowLayout.Key("GRI_02", "1000", nrDY);
            nrHT.Value = RowLayout.Key("GRI_03", "10", nrHT);
            base.OnLoad(e);
        }

        void Close(MAPGRID_RET ret)
        {
            if (ret.RETURN == 1)
            {
                AGENGINE.AGE_SETKEY("GRI_01", nrDX.Value.ToString("0.00", AGENGINE.INVARIANT));
                AGENGINE.AGE_SETKEY("GRI_02", nrDY.Value.ToString("0.00", AGENGINE.INVARIANT));
                AGENGINE.AGE_SETKEY("GRI_03", nrHT.Value.ToString("0.00", AGENGINE.INVARIANT));
            }
            AGENGINE._mapgridRet = ret;
            DialogResult = ret.RETURN == 1 ? DialogResult.OK : DialogResult.Cancel;
            Close();
        }
    }

    public class MANAGER_RET
    {
        public int RETURN;
        public string SAFRA;
        public List<string> FILES;
    }

    public class MAPGRID_RET
    {
        public int RETURN;
        public double DX;
        public double DY;
        public double HT;
    }

    /// <summary>Registers the licensed areas exported to a JSON file (Save2BI).</summary>
    public static class AllowOrBlockAreas
    {
        /// <summary>
        /// The areas of a GeoJSON file (RFC 7946: longitude/latitude of WGS 84): the outer ring of each polygon, named by the
        /// feature's "Name", registered in one batch on the licence server (AREAS.AddNewArea_CRM, quietly).
        /// </summary>
        public static void RegisterAreas(string jsonPath)
        {
            string json;
            try { json = File.ReadAllText(jsonPath); }
            catch (IOException) { MessageBox.Show(jsonPath, "Save2BI"); return; }
            var rings = new List<List<Teltano.FieldData.Point>>();
            var names = new List<string>();
            foreach (var f in new GeoJsonReader().Read<NetTopologySuite.Features.FeatureCollection>(json))
                for (int i = 0; i < f.Geometry.NumGeometries; i++)
                    if (f.Geometry.GetGeometryN(i) is Polygon p)
                    {
                        rings.Add(p.ExteriorRing.Coordinates.Select(c => new Teltano.FieldData.Point(c.X, c.Y)).ToList());
                        names.Add(f.Attributes?.Exists("Name") == true ? Convert.ToString(f.Attributes["Name"]) : "");
                    }
            AGAreaManager.AREAS.AddNewArea_CRM(rings, names, 4326, true);
        }
    }
}
