using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Runtime;
using DotSpatial.Data;
using DotSpatial.Projections;
using DotSpatial.Topology;
using Xunit;
using CoreApp = Autodesk.AutoCAD.ApplicationServices.Core.Application;

namespace Tests
{
    /// <summary>Commands the thematic map host tests load: the thematic map (Form1) driven as a user would, and what they read back
    /// from the drawing.</summary>
    public class MelrovanThematicMapTestCommands
    {
        // Form1 (what k732 opens past its access code): the shapefile chosen, its fields loaded, field VAL picked, 2 classes
        // by natural breaks, the map drawn (GERAR MTM).
        [CommandMethod("TESTTHEMEMAP")]
        public void Map()
        {
            var type = AppDomain.CurrentDomain.GetAssemblies().First(a => a.GetName().Name == "MELROVAN").GetType("MELROVAN.Form1");
            var form = (Form)Activator.CreateInstance(type);
            form.Show();
            Control C(string name) => form.Controls.Find(name, true)[0];
            C("nomeArq").Text = @"c:\teltano\agrocad\data\MAPA.shp";
            ((Button)C("btnCarregar")).PerformClick();
            ((ListBox)C("lcampos")).SelectedItem = "VAL";
            ((NumericUpDown)C("numQuebras")).Value = 2;
            ((Button)C("btnQN")).PerformClick();
            foreach (ListViewItem i in ((ListView)C("lv")).Items) Console.WriteLine("CLASS " + i.SubItems[0].Text + " " + i.SubItems[1].Text);
            ((Button)C("btnGMT")).PerformClick();
            form.Close();
        }

        // The model space's polylines and hatches: kind, layer, colour, area.
        [CommandMethod("TESTTHEMELIST")]
        public void List()
        {
            var db = CoreApp.DocumentManager.MdiActiveDocument.Database;
            using (var tr = db.TransactionManager.StartTransaction())
            {
                foreach (ObjectId id in (BlockTableRecord)tr.GetObject(SymbolUtilityServices.GetBlockModelSpaceId(db), OpenMode.ForRead))
                {
                    var e = (Entity)tr.GetObject(id, OpenMode.ForRead);
                    double area = e is Polyline p ? p.Area : e is Hatch h ? h.Area : 0;
                    Console.WriteLine("ENT " + e.GetType().Name + " " + e.Layer + " " + e.Color.ColorValue.R + "," + e.Color.ColorValue.G + "," + e.Color.ColorValue.B + " " + area.ToString("0.00", CultureInfo.InvariantCulture)
                        + (e is Polyline q ? string.Format(CultureInfo.InvariantCulture, " at {0:0.000000},{1:0.000000}", q.GetPoint2dAt(0).X, q.GetPoint2dAt(0).Y) : ""));
                }
                if (CoreApp.DocumentManager.MdiActiveDocument.GetLispSymbol("lkmls") is TypedValue[] kmls)
                    Console.WriteLine("LKMLS " + string.Join(" ", kmls.Select(v => v.Value ?? "|")));
                var nod = (DBDictionary)tr.GetObject(db.NamedObjectsDictionaryId, OpenMode.ForRead);
                if (nod.Contains("AGE_CS"))
                    Console.WriteLine("AGE_CS " + ((Xrecord)tr.GetObject(nod.GetAt("AGE_CS"), OpenMode.ForRead)).Data.AsArray()[0].Value);
            }
        }

        // The Lisp side's part between kras/kpla and kpis: the strips' shapefiles drawn as closed polylines on layers of
        // their names.
        [CommandMethod("TESTTHEMESTRIPS")]
        public void Strips()
        {
            var db = CoreApp.DocumentManager.MdiActiveDocument.Database;
            using (var tr = db.TransactionManager.StartTransaction())
            {
                var layers = (LayerTable)tr.GetObject(db.LayerTableId, OpenMode.ForWrite);
                var space = (BlockTableRecord)tr.GetObject(SymbolUtilityServices.GetBlockModelSpaceId(db), OpenMode.ForWrite);
                foreach (var name in new[] { "AREAS_PLANTAS", "AREAS_RASTROS" })
                {
                    var layer = new LayerTableRecord { Name = name };
                    layers.Add(layer);
                    tr.AddNewlyCreatedDBObject(layer, true);
                    foreach (var f in FeatureSet.Open(@"c:\teltano\agrocad\data\" + name + ".shp").Features)
                    {
                        var pl = new Polyline { Layer = name, Closed = true };
                        foreach (var c in f.Coordinates.Take(f.Coordinates.Count - 1)) pl.AddVertexAt(pl.NumberOfVertices, new Autodesk.AutoCAD.Geometry.Point2d(c.X, c.Y), 0, 0, 0);
                        space.AppendEntity(pl);
                        tr.AddNewlyCreatedDBObject(pl, true);
                    }
                }
                tr.Commit();
            }
        }
    }

    // MELROVAN's GIS files, coordinate systems, thematic map.
    public class MelrovanThematicMapTests
    {
        // Windows paths are literal file names in the host's folder (it runs without Mono's path mapping).
        const string Data = @"c:\teltano\agrocad\data\";

        static void Square(IFeatureSet fs, double x, double y, double side, double value)
        {
            var f = fs.AddFeature(new Polygon(new[] { new Coordinate(x, y), new Coordinate(x + side, y), new Coordinate(x + side, y + side), new Coordinate(x, y + side) }));
            if (fs.DataTable.Columns.Contains("VAL")) f.DataRow["VAL"] = value;
        }

        static double Area(string file) => File.Exists(file) ? FeatureSet.Open(file).Features.Sum(f => f.Area()) : -1;

        // Child: writes the shapefiles the commands read, runs the host as MelrovanTests does (args[0] its input), then prints
        // what the commands wrote: the transfer file, the areas of the shapefiles, the catalogue's lines.
        static int Drive_MelrovanThematicMapHost(string[] args)
        {
            // Fields (projected, SIRGAS 2000 / UTM 23S): a square and a C open to it that overlaps it in two parts (5 x 3 each);
            // a mask over the right half of the first.
            var fields = new FeatureSet(FeatureType.Polygon) { Projection = ProjectionInfo.FromEpsgCode(31983) };
            Square(fields, 0, 0, 10, 0);
            fields.AddFeature(new Polygon(new[] { new Coordinate(5, 0), new Coordinate(15, 0), new Coordinate(15, 10), new Coordinate(5, 10), new Coordinate(5, 7), new Coordinate(12, 7), new Coordinate(12, 3), new Coordinate(5, 3) }));
            fields.SaveAs(Data + "TALHOES.shp", true);
            // A square inside a larger one stored after it.
            var nested = new FeatureSet(FeatureType.Polygon);
            Square(nested, 2, 2, 4, 0);
            Square(nested, 0, 0, 10, 0);
            nested.SaveAs(Data + "NESTED.shp", true);
            var mask = new FeatureSet(FeatureType.Polygon);
            Square(mask, 5, -5, 20, 0);
            mask.SaveAs(Data + "MASK.shp", true);
            // Plant lines: two lines 10 long, 25 apart; a track line 20 long across the first.
            var lines = new FeatureSet(FeatureType.Line);
            lines.AddFeature(new LineString(new[] { new Coordinate(5, 0), new Coordinate(5, 10) }));
            lines.AddFeature(new LineString(new[] { new Coordinate(30, 0), new Coordinate(30, 10) }));
            lines.SaveAs(Data + "EIXOS_PLANTAS.SHP", true);
            var track = new FeatureSet(FeatureType.Line);
            track.AddFeature(new LineString(new[] { new Coordinate(0, 5), new Coordinate(20, 5) }));
            track.SaveAs(Data + "EIXOS_RASTROS.SHP", true);
            // The map: four separate squares with values 1, 2, 10, 11.
            var map = new FeatureSet(FeatureType.Polygon);
            map.DataTable.Columns.Add("VAL", typeof(double));
            double[] values = { 1, 2, 10, 11 };
            for (int i = 0; i < 4; i++) Square(map, i * 20, 0, 10, values[i]);
            map.SaveAs(Data + "MAPA.shp", true);
            File.WriteAllText("zona.kml", "<Style id=\"z\"></Style>");
            Console.SetIn(new StringReader(File.ReadAllText(args[0])));
            Child.CloseDialogs(null, text => Console.WriteLine("BOX: " + text.Replace("\n", " ")));
            int code = Autodesk.AutoCAD.Host.CommandLine.Main(new[] { "/b", @"c:\teltano\agrocad\temp\intcad.scr" });
            if (File.Exists(@"C:\teltano\agrocad\data\ltransfer.txt"))
                Console.WriteLine("TRANSFER " + string.Join(" ", File.ReadAllLines(@"C:\teltano\agrocad\data\ltransfer.txt")));
            foreach (var shp in new[] { "RES_OVL", "DIF", "AREAS_PLANTAS", "AREAS_RASTROS" })
                Console.WriteLine("AREA " + shp + " " + Area(Data + shp + ".shp").ToString("0.000", CultureInfo.InvariantCulture));
            Console.WriteLine("AREA OVERLAPS " + Area(@"d:\shapes\OVERLAPS.shp").ToString("0.000", CultureInfo.InvariantCulture));
            if (File.Exists(@"C:\teltano\agrocad\data\COORDINATES.TXT"))
                foreach (var line in File.ReadAllLines(@"C:\teltano\agrocad\data\COORDINATES.TXT")) Console.WriteLine("CS " + line);
            Console.WriteLine("KML " + File.ReadAllText("zona.kml"));
            return code;
        }

        // The host (as MelrovanTests starts it, without path mapping), fed the lines given; returns its output.
        static string Host(params string[] lines) => HostIn(Child.NewFolder(), "MelrovanThematicMapHost", lines);

        static string HostIn(string home, string driver, params string[] lines)
        {
            string bin = AppDomain.CurrentDomain.BaseDirectory;
            Child.SetupHost(home, "003_AGE", "040_MELROVAN");
            File.WriteAllText(Path.Combine(home, "input.txt"), string.Join("\n", lines.Concat(new[] { "QUIT", "" })));
            var (code, output) = Child.Run(Child.Exe, driver + " input.txt files.txt", home, iomap: false);
            Assert.True(code == 0, output);
            Assert.False(output.Contains("Exception in command"), output);
            return output;
        }

        // k051 writes the overlaps of a polygon shapefile and its totals (save code, total area, overlap area: its two parts once);
        // k051clip erases the mask from the fields and asks the Lisp side to insert the result; kpla buffers the plant
        // lines into strips 1 wide and kras the track lines; kpis keeps the plant strips (drawn by the test, as the Lisp side
        // does) that a track strip's outline crosses; AGKCSYS tells a projected file; csyslist lists the catalogue; GFEPSGWRITER keeps the EPSG
        // code in the drawing; ccpolygon unfills a KML's polygons; k589 (through checa_vizinhos) hatches the overlap of two
        // outlines; k732 stops at its access code.
        [Fact]
        public void GisFilesAndCoordinateSystems()
        {
            string output = Host(
                "k051", Data + "TALHOES.shp",
                "(setq SHPTGT \"c:\\\\teltano\\\\agrocad\\\\data\\\\TALHOES.shp\" SHPMAP \"c:\\\\teltano\\\\agrocad\\\\data\\\\MASK.shp\" SHPDIF \"c:\\\\teltano\\\\agrocad\\\\data\\\\DIF.shp\")",
                "k051clip", "kpla", "kras",
                "AGKCSYS", Data + "TALHOES.shp", "(setq A AGKCOORDS)",
                "csyslist", "(setq EPSG 31983)", "GFEPSGWRITER", "(setq ARQ \"zona.kml\")", "ccpolygon",
                "PLINE 100,0 110,0 110,10 100,10 C", "PLINE 105,0 115,0 115,10 105,10 C", "k589", "ALL", "", "NETLOAD " + Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Tests.exe"), "TESTTHEMESTRIPS", "kpis", "TESTTHEMELIST",
                "k732", "000000");
            Assert.Contains("TRANSFER 1 172 30 0 100", output);
            Assert.Contains("AREA RES_OVL 30.000", output);
            Assert.Contains("AREA DIF 50.000", output);
            Assert.Contains("no function definition: INSERE_CLIP_OVL", output);
            Assert.Matches("AREA AREAS_PLANTAS 21\\.5[0-9]{2}", output);
            Assert.Matches("AREA AREAS_RASTROS 20\\.7[0-9]{2}", output);
            Assert.Contains("BOX:  1OK", output);
            Assert.Matches("AREA OVERLAPS 10\\.7[0-9]{2}", output);
            Assert.Contains("Command: (setq A AGKCOORDS)\n\"PROJ\"", output);
            Assert.Equal(46, Regex.Matches(output, "\nCS .*").Count);
            Assert.Contains("CS         (list \"SIRGAS 2000 / UTM zone 23S\"  \"SIRGAS2000.UTM-23S\")", output);
            Assert.Contains("AGE_CS 31983", output);
            Assert.Contains("KML <Style id=\"z\"><PolyStyle><fill>0</fill></PolyStyle></Style>", output);
            // k589: the overlap of the two outlines (50) is drawn and hatched green; the first outline less it, red.
            Assert.Contains("ENT Hatch 0 0,255,0 50.00", output);
            Assert.Contains("ENT Hatch 0 255,0,0 50.00", output);
            Assert.Single(Regex.Matches(output, "BOX:"));
        }

        // k051 reports a field inside another stored after it: the containing one (save code 2, its area 100 as the
        // fourth line), the first field's area 16 as the fifth.
        [Fact]
        public void OverlapReportsAFieldInsideOneStoredAfterIt()
        {
            Assert.Contains("TRANSFER 2 116 0 100 16", Host("k051", Data + "NESTED.shp"));
        }

        // k051 cancelled at its path prompt stops there: nothing is opened or written.
        [Fact]
        public void OverlapCancelledAtItsPathStops()
        {
            string output = Host("k051", "*Cancel*");
            Assert.Contains("Access Nr:  *Cancel*", output);
            Assert.DoesNotContain("TRANSFER", output);
        }

        [System.Runtime.InteropServices.DllImport("libc")]
        static extern int symlink(string target, string link);

        // Child: the host, fed args[0]; each file dialog is answered with the next line of args[1] (typed in its file name
        // box, then Open); other boxes are printed and closed (cancelled).
        static int Drive_MelrovanThematicMapDialogs(string[] args)
        {
            var files = new Queue<string>(File.ReadAllLines(args[1]));
            T Field<T>(object o, string name) => (T)typeof(FileDialog).GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(o);
            var timer = new Timer { Interval = 200 };
            timer.Tick += (s, e) =>
            {
                foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f.Visible && f.Modal).ToList())
                    if (f.GetType().GetField("owner", BindingFlags.Instance | BindingFlags.NonPublic)?.GetValue(f) is FileDialog d)
                    {
                        Field<ComboBox>(d, "fileNameComboBox").Text = files.Dequeue();
                        Field<Button>(d, "openSaveButton").PerformClick();
                    }
                    else
                    {
                        Console.WriteLine("BOX: " + f.Text + " " + f.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic)?.GetValue(f));
                        f.Close();
                    }
            };
            timer.Start();
            Console.SetIn(new StringReader(File.ReadAllText(args[0])));
            return Autodesk.AutoCAD.Host.CommandLine.Main(new[] { "/b", @"c:\teltano\agrocad\temp\intcad.scr" });
        }

        // The commands that read files chosen in a dialog. k1053497 draws a mosaic's plots (SIRGAS 2000 / UTM 23S, columns
        // FAZENDA, GLEBA, QUADRA) in longitude/latitude, each on a layer named by its padded codes (type S), and its farm DWGs
        // are not written when the folder is cancelled; k130315 hands the chosen KMLs to the Lisp side in lkmls; K6492 empties
        // the data folder, unpacks the shapefiles of the CAR zip's inner zip into it and lists them in ltransfer.txt.
        [Fact]
        public void FileDialogCommandsReadTheChosenFiles()
        {
            string home = Child.NewFolder(), input = Directory.CreateDirectory(Path.Combine(home, "in")).FullName;
            string data = Directory.CreateDirectory(Path.Combine(home, "data")).FullName;
            File.WriteAllText(Path.Combine(data, "old.txt"), "");
            // The host runs without path mapping: the names that Windows takes for the data folder (any case, with or without
            // the separator at the end) are links to it.
            foreach (var name in new[] { @"c:\teltano\AgroCAD\data", @"c:\teltano\AgroCAD\data\", @"c:\teltano\agrocad\data\" })
                symlink(data, Path.Combine(home, name));
            var mosaic = new FeatureSet(FeatureType.Polygon) { Projection = ProjectionInfo.FromEpsgCode(31983) };
            foreach (var c in new[] { "FAZENDA", "GLEBA", "QUADRA" }) mosaic.DataTable.Columns.Add(c, typeof(double));
            for (int i = 0; i < 2; i++)
            {
                Square(mosaic, 500000 + 1000 * i, 7500000, 1000, 0);
                mosaic.Features[i].DataRow.ItemArray = new object[] { 12, 3 + i, 45 };
            }
            mosaic.SaveAs(Path.Combine(input, "MOSAICO.shp"), true);
            File.WriteAllText(Path.Combine(input, "a.kml"), "");
            File.WriteAllText(Path.Combine(input, "b.kmz"), "");
            // The CAR download: a zip holding a text and a zip of the property's outline (a shapefile).
            var outline = new FeatureSet(FeatureType.Polygon);
            Square(outline, 0, 0, 30, 0);
            string shp = Directory.CreateDirectory(Path.Combine(input, "car")).FullName;
            outline.SaveAs(Path.Combine(shp, "AREA_IMOVEL.shp"), true);
            ZipFile.CreateFromDirectory(shp, Path.Combine(input, "AREA_IMOVEL.zip"));
            using (var car = ZipFile.Open(Path.Combine(input, "CAR.zip"), ZipArchiveMode.Create))
            {
                car.CreateEntryFromFile(Path.Combine(input, "AREA_IMOVEL.zip"), "AREA_IMOVEL.zip");
                car.CreateEntryFromFile(Path.Combine(input, "a.kml"), "LEIAME.txt");
            }
            File.WriteAllLines(Path.Combine(home, "files.txt"), new[] { Path.Combine(input, "MOSAICO.shp"),
                "\"" + Path.Combine(input, "a.kml") + "\" \"" + Path.Combine(input, "b.kmz") + "\"", Path.Combine(input, "CAR.zip") });
            string output = HostIn(home, "MelrovanThematicMapDialogs", "k1053497", "S", "k130315", "K6492",
                "NETLOAD " + Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Tests.exe"), "TESTTHEMELIST");
            Assert.Matches("ENT Polyline 0001200003045 \\S+ 0\\.00 at -45\\.000000,-22\\.606857", output);
            Assert.Matches("ENT Polyline 0001200004045 \\S+ 0\\.00 at -44\\.990270,-22\\.606857", output);
            Assert.Equal("BOX: Browse For Folder ", Regex.Matches(output, "BOX: .*").Cast<Match>().Single().Value);
            Assert.Contains("LKMLS | " + Path.Combine(input, "a.kml") + " " + Path.Combine(input, "b.kmz") + " |", output);
            Assert.Contains("no function definition: INSERIR_KMLS", output);
            Assert.Contains("no function definition: ISHPCAR", output);
            var names = Directory.GetFiles(data).Select(Path.GetFileName).ToList();
            Assert.DoesNotContain("old.txt", names);
            Assert.DoesNotContain("LEIAME.txt", names);
            Assert.Equal(new[] { @"c:\teltano\AgroCAD\data\AREA_IMOVEL.shp" }, File.ReadAllLines(Path.Combine(data, "ltransfer.txt")));
            Assert.Equal(900, Area(Path.Combine(data, "AREA_IMOVEL.shp")), 6);
        }

        // The thematic map: natural breaks of 1, 2, 10, 11 in 2 classes are 1-2 and 2-11; each square is drawn filled in
        // its class's colour on the map's layer (a value on a shared limit takes the upper class).
        [Fact]
        public void ThematicMapDrawsThePolygonsInTheirClassColours()
        {
            string output = Host("NETLOAD " + Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Tests.exe"), "TESTTHEMEMAP", "TESTTHEMELIST");
            Assert.Equal(new[] { "CLASS 1.00 2.00", "CLASS 2.00 11.00" }, Regex.Matches(output, "CLASS .*").Cast<Match>().Select(m => m.Value.Replace(',', '.')));
            var drawn = Regex.Matches(output, "ENT (\\w+) MAPA (\\S+) (\\S+)").Cast<Match>().Select(m => (kind: m.Groups[1].Value, color: m.Groups[2].Value, area: m.Groups[3].Value)).ToList();
            Assert.Equal(4, drawn.Count(d => d.kind == "Polyline"));
            Assert.Equal(4, drawn.Count(d => d.kind == "Hatch" && d.area == "100.00"));
            var colors = drawn.Where(d => d.kind == "Hatch").Select(d => d.color).ToList();
            Assert.NotEqual(colors[0], colors[1]);
            Assert.Equal(colors[1], colors[3]);
            Assert.Contains("Unknown command \"LMT\"", output);
        }
    }
}
