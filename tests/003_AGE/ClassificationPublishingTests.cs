using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.Xml.Linq;
using AGE;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Runtime;
using NetTopologySuite.Geometries;
using Xunit;
using LC = System.Collections.Generic.List<NetTopologySuite.Geometries.Coordinate>;
using LLC = System.Collections.Generic.List<System.Collections.Generic.List<NetTopologySuite.Geometries.Coordinate>>;

namespace Tests
{
    // 003's classification, publishing and export: CBMP (no licence check) in the AutoCAD host, the others stop
    // at the login; behind it, each purpose group's dialog is driven as a user would and the engine members get what
    // the command hands them.
    /// <summary>What GOCLA does once its licence check and dialog have passed, as commands the host test loads: the tag
    /// of client-farm-field C1/F1/T1 applied to the picked objects (each closed outline standing for what touches it),
    /// then the drawing coloured by client-farm-field.</summary>
    public class ClassificationPublishingTestCommands
    {
        [CommandMethod("TESTPUBLISHAPPLY")]
        public void Apply() => new AUTOCAD().aeApplyClass(new CLASSIFICATION_RET { RETURN = 1, Client = "C1", Farm = "F1", Field = "T1", Type = "", Group = "", b_CFT = true });

        [CommandMethod("TESTPUBLISHTHEME")]
        public void Theme() => new AUTOCAD().aeTemaClass("CFTS");

        /// <summary>The tags that the program's Lisp leaves on the objects (client#farm#field#group#type, AGKDATA's group
        /// and passable flag, AGKFXR's rate), on the drawing's objects in order.</summary>
        [CommandMethod("TESTPUBLISHXDATA")]
        public void XData()
        {
            var db = HostApplicationServices.WorkingDatabase;
            using (var tr = db.TransactionManager.StartTransaction())
            {
                var apps = (RegAppTable)tr.GetObject(db.RegAppTableId, OpenMode.ForWrite);
                foreach (var app in new[] { "AGKEXPORT", "AGKDATA", "AGKFXR" })
                {
                    var r = new RegAppTableRecord { Name = app };
                    apps.Add(r);
                    tr.AddNewlyCreatedDBObject(r, true);
                }
                string[] tags = { "C1#F1#T1#7#BIN", "C1#F1#T1#3#LAB", "C1#F1#T2#0#FLG" };
                int i = 0;
                foreach (ObjectId id in (BlockTableRecord)tr.GetObject(SymbolUtilityServices.GetBlockModelSpaceId(db), OpenMode.ForRead))
                {
                    var values = new List<TypedValue> { new TypedValue((int)DxfCode.ExtendedDataRegAppName, "AGKEXPORT"), new TypedValue((int)DxfCode.ExtendedDataAsciiString, tags[i]) };
                    if (i++ == 0) values.AddRange(new[] { new TypedValue((int)DxfCode.ExtendedDataRegAppName, "AGKDATA"), new TypedValue((int)DxfCode.ExtendedDataAsciiString, "G#S#Grupo A"), new TypedValue((int)DxfCode.ExtendedDataRegAppName, "AGKFXR"), new TypedValue((int)DxfCode.ExtendedDataReal, 120.5) });
                    ((Entity)tr.GetObject(id, OpenMode.ForWrite)).XData = new ResultBuffer(values.ToArray());
                }
                tr.Commit();
            }
        }

        /// <summary>k60EXP behind its check: the tag file rebuilt from the objects' tags, and the fields it exports.</summary>
        [CommandMethod("TESTPUBLISHAGM")]
        public void Agm()
        {
            new AUTOCAD().AGK2AGM();
            foreach (var f in CLASSIFICATION_DATA.ToLFields(AGENGINE.AGE_CLA_FILENAME))
                Console.WriteLine(string.Format(CultureInfo.InvariantCulture, "FIELD {0}/{1}/{2}: {3}; {4}; {5}", f.ClientName, f.FarmName, f.FieldName,
                    string.Join(",", f.Boundaries.Select(b => (b.Type == Teltano.FieldData.Boundary.BoundaryType.Internal ? "inner " : "outer ") + b.Passable + " " + b.Rate + " " + b.Name + " " + b.Area)),
                    string.Join(",", f.ABLines.Select(l => "AB " + l.Heading + " " + l.Length)), string.Join(",", f.Flags.Select(g => "FLAG " + g.Point.X + " " + g.Point.Y))));
        }
    }

    public class ClassificationPublishingTests
    {
        static string Host(string input) => AGETests.Host(input);

        static LC Pts(params double[] xy) => Enumerable.Range(0, xy.Length / 2).Select(i => new Coordinate(xy[2 * i], xy[2 * i + 1])).ToList();

        static List<Teltano.FieldData.Point> FieldPts(params double[] xy) => Pts(xy).Select(c => new Teltano.FieldData.Point(c.X, c.Y, 0)).ToList();

        // The file the program names c:\teltano\AgroCAD\Data\<name>: under Mono, that path below the host's working folder.
        static string Data(string home, string name) => Path.Combine(home, "c:", "teltano", "AgroCAD", "Data", name);

        // CBMP (no licence check) keeps the picked boundary: its ring, closed, beside the thumbnail, and the thumbnail
        // itself, the ring filled in the program's blue inside a 10-pixel margin, north up.
        [Fact]
        public void CbmpWritesTheBoundarysThumbnailAndRing()
        {
            string home = Child.NewFolder();
            Child.SetupHost(home, "003_AGE");
            var (code, output) = Child.Run(Child.Exe, "AGEHost", home, input: "PLINE\n0,0\n200,0\n200,100\n0,100\nC\nCBMP\n0,0\nQUIT\n");
            Assert.True(code == 0, output);
            string ring = File.ReadAllText(Data(home, "THUMB.txt"));
            Assert.Equal("0.0000;0.0000\n200.0000;0.0000\n200.0000;100.0000\n0.0000;100.0000\n0.0000;0.0000\n", ring.Replace("\r", ""));
            // libgdiplus, which saves the image, takes the Windows name as it stands.
            using (var png = new Bitmap(Path.Combine(home, @"c:\teltano\AgroCAD\Data\THUMB.png")))
            {
                Assert.Equal(256, png.Width);
                Color inside = png.GetPixel(128, 128), above = png.GetPixel(128, 40), margin = png.GetPixel(5, 128);
                Assert.Equal((66, 200, 246), (inside.R, inside.G, inside.B));
                Assert.Equal(255, inside.A);
                Assert.Equal(0, above.A);   // 200 x 100 fills 236 x 118 pixels, centred: rows 69..187
                Assert.Equal(0, margin.A);
            }
        }

        // Child: the host with the legend dialog answered by its insert button; other boxes are printed and closed.
        static int Drive_ClassificationLegend(string[] args)
        {
            var t = new Timer { Interval = 200 };
            t.Tick += (s, e) =>
            {
                foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
                    if (f is LEGENDA) ((Button)f.Controls.Find("btnInsert", true)[0]).PerformClick();
                    else { Console.WriteLine("BOX: " + f.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic)?.GetValue(f)); f.Close(); }
            };
            t.Start();
            return Autodesk.AutoCAD.Host.CommandLine.Main(new[] { "/b", @"c:\teltano\agrocad\temp\intcad.scr" });
        }

        // Behind GOCLA's check: the picked field outline stands for the objects touching it (AGE_GET_BBOX's window, then
        // AGE_TOUCHES): itself, the line crossing it and the point inside are tagged, the point and line outside are not;
        // the theme by client-farm-field paints the tagged ones in the palette's first colour and inserts the legend.
        [Fact]
        public void ClassificationTagsWhatTouchesThePickedFieldAndPaintsIt()
        {
            string home = Child.NewFolder(), bin = AppDomain.CurrentDomain.BaseDirectory, root = Path.GetFullPath(Path.Combine(bin, "..", "..", ".."));
            Child.SetupHost(home, "003_AGE");
            string palettes = Path.Combine(home, "c:", "examplevendor", "agengine", "config", "palettes");
            Directory.CreateDirectory(palettes);
            File.Copy(Path.Combine(root, "003_AGE", "bin", "Debug", "arco-íris.txt"), Path.Combine(palettes, "arco-íris.txt"));
            var (code, output) = Child.Run(Child.Exe, "ClassificationLegend", home, input: "PLINE\n0,0\n10,0\n10,10\n0,10\nC\nPLINE\n-5,5\n15,5\n\nPLINE\n30,0\n40,0\n\n" +
                "POINT\n3,3\nPOINT\n20,20\nNETLOAD " + Path.Combine(bin, "Tests.exe") + "\nTESTPUBLISHAPPLY\n0,0\n\nTESTPUBLISHTHEME\n50,50\nLIST\nQUIT\n");
            Assert.True(code == 0, output);
            string list = output.Substring(output.LastIndexOf("Command: LIST"));
            string[] entities = Regex.Split(list, @"(?=\b(?:LWPOLYLINE|POINT|ACAD_TABLE)  Layer)").Skip(1).ToArray();
            Assert.True(entities.Length == 6, list);
            string Colour(string e) => Regex.Match(e, @"Color: ?(.*)").Groups[1].Value.Trim();
            Assert.Equal(new[] { "255,0,0", "255,0,0", "", "255,0,0", "" }, entities.Take(5).Select(Colour));
            Assert.Contains("C1\nF1\nT1", entities[5].Replace("\r", ""));   // the legend's class, client|farm|field
        }

        // Behind k60EXP's check: the tag file is rebuilt from the tags the objects carry (a boundary made passable by its
        // AGKDATA, with its group and AGKFXR rate; an AB line; a flag of another field), and gives the fields exported.
        [Fact]
        public void ExportRebuildsTheTagFileFromTheObjectsTags()
        {
            string output = Host("PLINE\n0,0\n10,0\n10,10\n0,10\nC\nPLINE\n-5,5\n15,5\n\nPOINT\n3,3\nNETLOAD " + Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Tests.exe") +
                "\nTESTPUBLISHXDATA\nTESTPUBLISHAGM\nQUIT\n");
            Assert.Contains("FIELD C1/F1/T1: inner True 120.5 Grupo A 100; AB 90 20; \n", output.Replace("\r", ""));
            Assert.Contains("FIELD C1/F1/T2: ; ; FLAG 3 3\n", output.Replace("\r", ""));
        }

        // Every licensed classification, publishing and export command stops at the login, which the stand-in refuses, before any prompt.
        [Fact]
        public void LicensedCommandsStopAtTheLogin()
        {
            string[] licensed = { "GOCLA", "GOLAY", "K60PUB", "k60EXP", "GOXAT", "GOMAT" };
            string output = Host("PLINE\n0,0\n10,0\n10,10\nC\n" + string.Join("\n", licensed) + "\nQUIT\n");
            foreach (string c in licensed)
            {
                string run = output.Substring(output.IndexOf("Command: " + c + "\n"));
                run = run.Substring(0, run.IndexOf("Command:", 5));
                Assert.Contains("Login failed", run);
                Assert.DoesNotContain("Select", run);
                Assert.DoesNotContain("Type:", run);
            }
        }

        // Child: opens the dialog args[0] as a user would: "control=value" sets a text, box, choice or radio button,
        // "=button" clicks; then prints its result holder's fields as RET NAME=value.
        static int Drive_ClassificationDialog(string[] args)
        {
            AGENGINE.FAIXAS_TEMATICAS = new LEGEND_DATA { THEMEDATA = { new ThematicItem { Label = "BEX", Items = 2, Vertices = 10, COR = Color.Red } } };
            var form = (Form)Activator.CreateInstance(typeof(AGENGINE).Assembly.GetType("AGE." + args[0]));
            form.Shown += (s, e) =>
            {
                foreach (var list in form.Controls.OfType<ListView>())
                    foreach (ListViewItem item in list.Items) Console.WriteLine("ROW " + string.Join("|", item.SubItems.Cast<ListViewItem.ListViewSubItem>().Select(i => i.Text)));
                foreach (var a in args.Skip(1))
                {
                    var kv = a.Split('=');
                    var c = form.Controls.Find(kv[0] == "" ? kv[1] : kv[0], true)[0];
                    if (c is Button b) { b.PerformClick(); break; }
                    if (c is CheckBox chk) chk.Checked = kv[1] == "1";
                    else if (c is RadioButton r) r.Checked = true;
                    else if (c is ComboBox cmb && cmb.DropDownStyle == ComboBoxStyle.DropDownList) cmb.SelectedItem = kv[1];
                    else c.Text = kv[1];
                }
            };
            form.ShowDialog();
            var ret = typeof(AGENGINE).GetField("_" + (args[0] == "CFT_MANAGER" ? "classification" : args[0] == "CUSTOM_BRUSH" ? "brushes" : args[0].ToLowerInvariant()) + "Ret").GetValue(null);
            foreach (var f in ret.GetType().GetFields()) Console.WriteLine("RET " + f.Name + "=" + Convert.ToString(f.GetValue(ret), CultureInfo.InvariantCulture));
            return 0;
        }

        // Runs the dialog steps in child runs that share one key store (HOME); the result holder of each run.
        static List<Dictionary<string, string>> Dialogs(params string[][] runs)
        {
            string home = Child.NewFolder();
            return runs.Select(steps =>
            {
                var (code, output) = Child.Run(Child.Exe, "ClassificationDialog " + string.Join(" ", steps), home);
                Assert.True(code == 0, output);
                var ret = Regex.Matches(output, @"(RET \w+|ROW)[= ](.*)").Cast<Match>().ToDictionary(m => m.Groups[1].Value.Replace("RET ", ""), m => m.Groups[2].Value.Trim());
                return ret;
            }).ToList();
        }

        // GOCLA's manager gives the tag to apply (RETURN 1) with its flags, and keeps it for the next opening; a theme
        // button closes with its code; the legend lists the thematic classes and inserts (1) or goes back (-1).
        [Fact]
        public void ClassificationDialogsGiveTheTagAndTheLegendsChoice()
        {
            var r = Dialogs(
                new[] { "CFT_MANAGER", "txtClient=C1", "txtFarm=F1", "txtField=T1", "cmbType=LAB", "chkType=1", "txtGroup=G7", "chkGroup=1", "=btnApply" },
                new[] { "CFT_MANAGER", "=btnThemeType" },
                new[] { "CFT_MANAGER", "=btnRemove" },
                new[] { "CFT_MANAGER", "=btnApply" });
            Assert.Equal(("1", "C1", "F1", "T1", "LAB", "G7"), (r[0]["RETURN"], r[0]["Client"], r[0]["Farm"], r[0]["Field"], r[0]["Type"], r[0]["Group"]));
            Assert.Equal(("True", "True", "True"), (r[0]["b_CFT"], r[0]["b_Type"], r[0]["b_Group"]));
            Assert.Equal("3", r[1]["RETURN"]);
            Assert.Equal("-1", r[2]["RETURN"]);
            Assert.Equal(("C1", "LAB", "G7", "True"), (r[3]["Client"], r[3]["Type"], r[3]["Group"], r[3]["b_Group"]));

            var legend = Dialogs(new[] { "LEGENDA", "=btnInsert" }, new[] { "LEGENDA", "=btnBack" }, new[] { "LEGENDA", "=btnClose" });
            Assert.Equal("BEX|2|10", legend[0]["ROW"]);
            Assert.Equal(new[] { "1", "-1", "0" }, legend.Select(l => l["RETURN"]));
        }

        // K60PUB's dialog gives the target (1 web maps, 2 Google Earth, 3 KML per farm) and the simplification, kept for
        // next time; cancel gives 0. GOMAT's brush takes a standard layer's colour, or the one shown, and the closed flag.
        [Fact]
        public void PublishAndBrushDialogsGiveTheirChoices()
        {
            var r = Dialogs(new[] { "PUBLISH", "rbGoogle=1", "chkSimplify=1", "=btnOK" }, new[] { "PUBLISH", "=btnOK" }, new[] { "PUBLISH", "rbCFT=1", "=btnCancel" });
            Assert.Equal(("2", "True"), (r[0]["RETURN"], r[0]["SIMPLIFICAR"]));
            Assert.Equal(("2", "True"), (r[1]["RETURN"], r[1]["SIMPLIFICAR"]));
            Assert.Equal("0", r[2]["RETURN"]);

            var b = Dialogs(new[] { "CUSTOM_BRUSH", "cmbName=MY_LAYER", "chkClosedOnly=1", "=btnOK" }, new[] { "CUSTOM_BRUSH", "=btnOK" }, new[] { "CUSTOM_BRUSH", "=btnCancel" });
            Assert.Equal(("1", "MY_LAYER", "True"), (b[0]["RETURN"], b[0]["NAME"], b[0]["CLOSEDONLY"]));
            Assert.Equal(("MY_LAYER", "True"), (b[1]["NAME"], b[1]["CLOSEDONLY"]));
            Assert.Equal("0", b[2]["RETURN"]);
        }

        // Child: the brush dialog with a standard layer chosen (its colour follows), printed as above.
        static int Drive_ClassificationBrush(string[] args)
        {
            AGENGINE.AGE_READ_OPTIONS();
            Console.WriteLine("LAYER " + AGENGINE.LAY_GUIDELINES + " " + AGENGINE.RGB_GUIDELINES.R + "," + AGENGINE.RGB_GUIDELINES.G + "," + AGENGINE.RGB_GUIDELINES.B);
            return Drive_ClassificationDialog(new[] { "CUSTOM_BRUSH", "cmbName=" + AGENGINE.LAY_GUIDELINES, "=btnOK" });
        }

        [Fact]
        public void BrushTakesTheStandardLayersColour()
        {
            var (code, output) = Child.Run(Child.Exe, "ClassificationBrush", Child.NewFolder());
            Assert.True(code == 0, output);
            var layer = Regex.Match(output, @"LAYER (\S+) (\d+),(\d+),(\d+)");
            Assert.Contains("RET NAME=" + layer.Groups[1].Value, output);
            var colour = Color.FromArgb(int.Parse(layer.Groups[2].Value), int.Parse(layer.Groups[3].Value), int.Parse(layer.Groups[4].Value));
            Assert.Contains("RET COLOR=" + colour, output);
        }

        // Tags as GOCLA and k60EXP make them: applied, merged by handle (only the flagged parts change), written to the
        // drawing's .AGM and read back, removed by handle; the fields k60EXP exports from the file.
        [Fact]
        public void TagsAreMergedSavedRemovedAndBecomeFields()
        {
            AGENGINE.AGE_CLA_FILENAME = Path.Combine(Child.NewFolder(), "farm.AGM");
            AGENGINE._CLA_DATA = null;
            AGENGINE.AGE_READ_CLASSIFICATION();
            Assert.Empty(AGENGINE._CLA_DATA.APObjects);
            APObject Tag(string code, string type, List<Teltano.FieldData.Point> pts) =>
                new APObject { Code = code, Type = type, Client = "C1", Farm = "F1", Field = "T1", Group = "", Coords = pts };
            AGENGINE.AGE_ADD_CLASSIFICATION(Tag("2A", "BEX", FieldPts(0, 0, 10, 0, 10, 10, 0, 10, 0, 0)), true, true, false, "BEX");
            AGENGINE.AGE_ADD_CLASSIFICATION(Tag("2B", "LAB", FieldPts(0, 0, 10, 0)), true, true, false, "ADA");
            AGENGINE.AGE_ADD_CLASSIFICATION(Tag("2C", "FLG", FieldPts(5, 5)), true, false, false, "FLG");   // no type: no field element
            var regroup = Tag("2A", "BIN", FieldPts(0, 0, 20, 0, 20, 20, 0, 20));
            regroup.Client = "OTHER"; regroup.Group = "G1";
            AGENGINE.AGE_ADD_CLASSIFICATION(regroup, false, false, true, "BEX");   // only the group changes
            AGENGINE.AGE_WRITE_CLASSIFICATION();

            AGENGINE._CLA_DATA = null;
            AGENGINE.AGE_READ_CLASSIFICATION();
            var a = AGENGINE._CLA_DATA.APObjects.Single(o => o.Code == "2A");
            Assert.Equal(("C1", "BEX", "G1", 4), (a.Client, a.Type, a.Group, a.Coords.Count));
            Assert.Equal("", AGENGINE._CLA_DATA.APObjects.Single(o => o.Code == "2C").Type);

            var fields = CLASSIFICATION_DATA.ToLFields(AGENGINE.AGE_CLA_FILENAME);
            var t1 = fields.Single();
            Assert.Equal(("C1", "F1", "T1"), (t1.ClientName, t1.FarmName, t1.FieldName));
            var boundary = t1.Boundaries.Single();
            Assert.Equal((400.0, 5), (boundary.Area, boundary.Points.Count));   // the ring is closed for the export
            var ab = t1.ABLines.Single();
            Assert.Equal((10.0, 90.0), (ab.Length, ab.Heading));
            Assert.Empty(t1.Flags);

            AGENGINE.AGE_REMOVE_CLASSIFICATION("2A");
            AGENGINE.AGE_WRITE_CLASSIFICATION();
            Assert.Empty(CLASSIFICATION_DATA.ToLFields(AGENGINE.AGE_CLA_FILENAME).Single().Boundaries);
        }

        // GOCLA's "touches the polygon" (Ids_Crossing_Polygon): a line inside, crossing or along the edge touches, one
        // outside does not; a point inside or on the edge touches. Its candidates come from the polygon's bounding box.
        [Fact]
        public void TouchRulesAndBoundingBox()
        {
            var square = Pts(0, 0, 10, 0, 10, 10, 0, 10, 0, 0);
            Assert.True(AGENGINE.AGE_TOUCHES(square, Pts(2, 2, 8, 8), "CURVA"));
            Assert.True(AGENGINE.AGE_TOUCHES(square, Pts(-5, 5, 15, 5), "CURVA"));
            Assert.True(AGENGINE.AGE_TOUCHES(square, Pts(10, 0, 10, 20), "CURVA"));
            Assert.False(AGENGINE.AGE_TOUCHES(square, Pts(11, 0, 11, 20), "CURVA"));
            Assert.True(AGENGINE.AGE_TOUCHES(square.Take(4).ToList(), Pts(5, 5), "PONTO"));   // a ring given unclosed
            Assert.True(AGENGINE.AGE_TOUCHES(square, Pts(0, 5), "PONTO"));
            Assert.False(AGENGINE.AGE_TOUCHES(square, Pts(-1, 5), "PONTO"));
            Assert.False(AGENGINE.AGE_TOUCHES(Pts(0, 0, 10, 0, 0, 0), Pts(5, 0), "PONTO"));   // no area
            Assert.False(AGENGINE.AGE_TOUCHES(square, new LC(), "CURVA"));

            var box = AGENGINE.AGE_GET_BBOX(Pts(3, 1, 7, 4, 5, 9, 3, 1));
            Assert.Equal(new[] { (3.0, 1.0), (7.0, 1.0), (7.0, 9.0), (3.0, 9.0), (3.0, 1.0) }, box.Select(c => (c.X, c.Y)));
        }

        // The thumbnail (CBMP, and 001's licensed areas: outline only, wider margin): a thin shape keeps its proportions,
        // centred; an outline leaves the inside clear; no ring, no drawing.
        [Fact]
        public void ThumbnailOutlineAndEmptyRing()
        {
            using (var outline = AGENGINE.AGE_BITMAP(Pts(0, 0, 100, 0, 100, 10, 0, 10, 0, 0), 0x42, 0xC8, 0xF6, 40, false))
            {
                Assert.Equal(0, outline.GetPixel(128, 128).A);                          // inside, not filled
                Assert.Equal(255, outline.GetPixel(128, 128 - 9).A);                    // the top edge: 176 px wide, 17.6 high, centred
                Assert.Equal(0, outline.GetPixel(128, 100).A);
                Assert.Equal(255, outline.GetPixel(40, 128).A);                         // the left edge at the margin
            }
            using (var empty = AGENGINE.AGE_BITMAP(new LC(), 255, 0, 0, 5))
                Assert.Equal(0, empty.GetPixel(128, 128).A);
        }

        // GOXAT's table as CSV: a value holding the separator, a quote or a line break is quoted.
        [Fact]
        public void CsvQuotesOnlyWhatNeedsIt()
        {
            string file = Path.Combine(Child.NewFolder(), "atts.csv");
            AGENGINE.AGE_SAVE_CSV(new List<List<string>> { new List<string> { "X", "Y", "NAME" }, new List<string> { "1,5", "2", "say \"hi\"" }, new List<string> { "3", "4", "a\nb" } }, file);
            Assert.Equal("X,Y,NAME\n\"1,5\",2,\"say \"\"hi\"\"\"\n3,4,\"a\nb\"\n", File.ReadAllText(file).Replace("\r", ""));
        }

        // aePublishCFT's KML of a farm (SIRGAS 2000 / UTM 23S): the field as a polygon in longitude/latitude with its KML
        // colour, a planting line, the texts as labelled points; simplifying drops the line's collinear middle vertex.
        [Fact]
        public void KmlHoldsTheFarmInLongitudeLatitude()
        {
            string kml = Path.Combine(Child.NewFolder(), "F#P#2024.kml");
            var field = Pts(500000, 7500000, 500100, 7500000, 500100, 7500100, 500000, 7500100, 500000, 7500000);
            var line = Pts(500010, 7500050, 500050, 7500050.01, 500090, 7500050);
            var none = new LLC();
            var texts = new List<List<object>> { new List<object> { new Coordinate(500050, 7500050), "FARM", "FF0000FF" } };
            AGENGINE.AE_WRITE_KMZ(kml, 31983, new LLC { field }, none, new LLC { line }, none, none, texts, none,
                new List<string> { "FF00FF00" }, new List<string>(), new List<string> { "FFFF0000" }, new List<string>(), new List<string>(), new List<string>(), false);
            XNamespace k = "http://www.opengis.net/kml/2.2";
            var doc = XDocument.Load(kml);
            var folders = doc.Descendants(k + "Folder").ToDictionary(f => f.Element(k + "name").Value);
            Assert.Equal(new[] { "TALHAO", "PLANTIO", "TEXTOS" }, folders.Keys);
            var ring = folders["TALHAO"].Descendants(k + "coordinates").Single().Value.Split(' ').Select(p => p.Split(',').Select(v => double.Parse(v, CultureInfo.InvariantCulture)).ToArray()).ToArray();
            Assert.Equal(5, ring.Length);
            Assert.Equal(-45.0, ring[0][0], 6);           // the central meridian of zone 23
            Assert.Equal(-22.6069, ring[0][1], 3);
            Assert.True(ring[1][0] > ring[0][0] && ring[2][1] > ring[1][1]);
            Assert.Equal("FF00FF00", folders["TALHAO"].Descendants(k + "color").First().Value);
            Assert.Equal(3, folders["PLANTIO"].Descendants(k + "coordinates").Single().Value.Split(' ').Length);
            Assert.Equal("FARM", folders["TEXTOS"].Descendants(k + "name").Last().Value);

            AGENGINE.AE_WRITE_KMZ(kml, 31983, new LLC { field }, none, new LLC { line }, none, none, new List<List<object>>(), none,
                new List<string> { "FF00FF00" }, new List<string>(), new List<string> { "FFFF0000" }, new List<string>(), new List<string>(), new List<string>(), true);
            var simplified = XDocument.Load(kml).Descendants(k + "Folder").Single(f => f.Element(k + "name").Value == "PLANTIO");
            Assert.Equal(2, simplified.Descendants(k + "coordinates").Single().Value.Split(' ').Length);
        }

        // Child: maps_publish's call of AE_MAPS_PUBLISH (a field, a line, a point; SIRGAS 2000 / UTM 22S) against the
        // web-maps service at args[1]; prints the result, the link put on the clipboard and the map file written.
        static int Drive_ClassificationMaps(string[] args)
        {
            Environment.SetEnvironmentVariable("AGE_MAPS_URL", args[1]);
            bool ok = AGENGINE.AE_MAPS_PUBLISH(new LLC { Pts(600000, 7400000, 600100, 7400000, 600100, 7400100) }, new LLC { Pts(600000, 7400200, 600100, 7400200) }, Pts(600050, 7400050),
                new List<string> { "AGK2A" }, new List<string> { "AGK2B" }, new List<string> { "AGK2C" },
                new List<string> { "rgb(255,0,0)" }, new List<string> { "rgb(0,255,0)" }, new List<string> { "rgb(0,0,255)" }, 31982, false);
            Console.WriteLine("PUBLISHED " + ok);
            Console.WriteLine("LINK " + (ok ? Clipboard.GetText() : ""));
            Console.WriteLine("FILE " + File.ReadAllText(Path.Combine(@"c:\teltano\AgroCAD\Data", "maps.geojson")));
            if (ok) Console.WriteLine("SERVED " + new System.Net.WebClient().DownloadString(Clipboard.GetText()));
            return 0;
        }

        // The web map is sent to the service, which keeps it at the link it answers (put on the clipboard); its features
        // carry their ids and colours, the field's ring closed, in longitude/latitude. No service: not published.
        [Fact]
        public void MapIsPublishedToTheServiceAndItsLinkCopied()
        {
            var run = typeof(AGInterfacesTests).GetMethod("RunAgainstServer", BindingFlags.NonPublic | BindingFlags.Static);
            var (code, log) = ((int, string))run.Invoke(null, new object[] { "ClassificationMaps", "{}" });
            Assert.True(code == 0, log);
            Assert.Contains("PUBLISHED True", log);
            string link = Regex.Match(log, @"LINK (\S+)").Groups[1].Value;
            Assert.Matches(@"^http://127\.0\.0\.1:\d+/maps/\d+$", link);
            string map = Regex.Match(log, @"FILE (.*)").Groups[1].Value;
            Assert.Equal(map, Regex.Match(log, @"SERVED (.*)").Groups[1].Value);
            var features = Newtonsoft.Json.Linq.JObject.Parse(map)["features"];
            Assert.Equal(new[] { "Polygon", "LineString", "Point" }, features.Select(f => (string)f["geometry"]["type"]));
            Assert.Equal(new[] { "AGK2A", "AGK2B", "AGK2C" }, features.Select(f => (string)f["id"]));
            Assert.Equal("rgb(0,255,0)", (string)features[1]["properties"]["color"]);
            var ring = features[0]["geometry"]["coordinates"][0];
            Assert.Equal(4, ring.Count());
            Assert.InRange((double)ring[0][0], -50.0206, -50.0205);   // 100 km east of zone 22S's central meridian, 51° W

            var (code2, log2) = Child.Run(Child.Exe, "ClassificationMaps x http://127.0.0.1:9/", Child.NewFolder());
            Assert.True(code2 == 0, log2);
            Assert.Contains("PUBLISHED False", log2);
        }
    }
}
