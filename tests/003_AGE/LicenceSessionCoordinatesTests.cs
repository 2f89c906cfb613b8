using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using AGE;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Runtime;
using Autodesk.Windows;
using NetTopologySuite.Geometries;
using Xunit;
using CoreApp = Autodesk.AutoCAD.ApplicationServices.Core.Application;
using FP = Teltano.FieldData.Point;

namespace Tests
{
    /// <summary>Commands the session host test loads: the ribbon's three update panels of the Portuguese menu with a second layer
    /// (as the menu and the template would give them), and a print of the panels and layers.</summary>
    public class LicenceSessionCoordinatesTestCommands
    {
        [CommandMethod("TESTSESSIONSETUP")]
        public static void Setup()
        {
            var tab = new RibbonTab { Id = "EZK" };
            foreach (var id in new[] { "RBNU_243_CCDCE", "RBNU_243_ED2C5", "RBNU_243_4AD57" }) tab.Panels.Add(new RibbonPanel { Id = id });
            ComponentManager.Ribbon.Tabs.Add(tab);
            var db = HostApplicationServices.WorkingDatabase;
            using (var tr = db.TransactionManager.StartTransaction())
            {
                ((LayerTable)tr.GetObject(db.LayerTableId, OpenMode.ForWrite)).Add(new LayerTableRecord { Name = "OUTRA" });
                tr.Commit();
            }
        }

        [CommandMethod("TESTSESSIONSTATE")]
        public static void State()
        {
            foreach (var p in ComponentManager.Ribbon.Tabs.SelectMany(t => t.Panels))
            {
                var c = (p.CustomPanelBackground as System.Windows.Media.SolidColorBrush)?.Color;
                Console.WriteLine("PANEL " + p.Id + " " + p.IsVisible + (c == null ? "" : " " + c.Value.R + "," + c.Value.G + "," + c.Value.B));
            }
            var db = HostApplicationServices.WorkingDatabase;
            using (var tr = db.TransactionManager.StartTransaction())
                foreach (ObjectId id in (LayerTable)tr.GetObject(db.LayerTableId, OpenMode.ForRead))
                    Console.WriteLine("LAYER " + ((LayerTableRecord)tr.GetObject(id, OpenMode.ForRead)).Name + " " + ((LayerTableRecord)tr.GetObject(id, OpenMode.ForRead)).IsFrozen);
        }
    }

    // The AGE add-in's licence, licensed areas, coordinates, session and UI.
    public class LicenceSessionCoordinatesTests
    {
        // Child: the host as in AGETests, with the GeoJSON of areas that Save2BI registers in the data folder.
        static int Drive_SessionHost(string[] args)
        {
            Directory.CreateDirectory(Path.Combine("c:", "teltano", "agrocad", "data"));
            File.WriteAllText(@"c:\teltano\agrocad\data\agkexport.json", "{\"type\":\"FeatureCollection\",\"features\":[{\"type\":\"Feature\",\"properties\":{\"Name\":\"T1\"}," +
                "\"geometry\":{\"type\":\"Polygon\",\"coordinates\":[[[-51,-23.5],[-50.99,-23.5],[-50.99,-23.49],[-51,-23.5]]]}}]}");
            Child.CloseDialogs(null, text => Console.WriteLine("BOX: " + text.Replace("\n", " ")));
            return Autodesk.AutoCAD.Host.CommandLine.Main(new[] { "/b", @"c:\teltano\agrocad\temp\intcad.scr" });
        }

        static string Section(string output, string command)
        {
            string run = output.Substring(output.IndexOf("Command: " + command + "\n"));
            return run.Substring(0, run.IndexOf("Command:", 5));
        }

        // The free commands in the host: GOPTO marks the point and tables its UTM (SIRGAS 2000 / 22S, the default system)
        // and geographic coordinates, decimal and DMS; kll63n53 leaves the Lisp licence info nil when refused; GOUNL finds
        // no licensed boundary (refused session), so the field is not authorised; GOREG shows the areas form and registers
        // nothing; Save2BI reads the areas and reaches the server, which refuses; aei freezes every layer but the picked
        // one's, aeu thaws them; the EZKUPDATE* commands show one of the three update panels in its colour.
        [Fact]
        public void FreeCommandsRunInTheHost()
        {
            string output = AGETests.Host("kll63n53\n(setq X _AGKLICINFO#)\nGOPTO\n500000,7400000\n500010,7400010\nLIST\n" +
                "PLINE\n0,0\n100,0\n100,100\n0,100\nC\nGOUNL\nALL\n\nGOREG\nSave2BI\n" +
                "NETLOAD " + Child.Exe + "\nTESTSESSIONSETUP\n(setvar \"CLAYER\" \"OUTRA\")\nPLINE\n200,0\n300,0\n\n(setvar \"CLAYER\" \"0\")\n" +
                "aei\n250,0\n\nTESTSESSIONSTATE\naeu\nTESTSESSIONSTATE\n(setq #EZKLANG_ \"pt-br\")\nEZKUPDATEON\nTESTSESSIONSTATE\nEZKUPDATEOFF\nTESTSESSIONSTATE\nEZKUPDATEPND\nTESTSESSIONSTATE\nQUIT\n", "SessionHost");
            Assert.DoesNotContain("5019", Section(output, "(setq X _AGKLICINFO#)"));
            string table = Section(output, "LIST");
            Assert.Contains("| 500000.00 , 7400000.00 |", table);
            Assert.Contains("| -23.5101947 , -51.0000000 |", table);
            Assert.Contains("| -23° 30' 36.70\" , -51° 00' 00.00\" |", table);
            Assert.Contains("Alguns limites não foram autorizados", Section(output, "GOUNL"));
            Assert.Contains("BOX: CADASTRO DE ÁREAS", Section(output, "GOREG"));
            Assert.Contains("Not Logged In", Section(output, "Save2BI"));
            string[] states = output.Split(new[] { "Command: TESTSESSIONSTATE" }, StringSplitOptions.None).Skip(1).Select(s => s.Substring(0, s.IndexOf("Command:"))).ToArray();
            Assert.Contains("LAYER 0 True", states[0]);
            Assert.Contains("LAYER OUTRA False", states[0]);
            Assert.Contains("LAYER 0 False", states[1]);
            Assert.Contains("PANEL RBNU_243_CCDCE True 174,31,36", states[2]);
            Assert.Contains("PANEL RBNU_243_ED2C5 False", states[2]);
            Assert.Contains("PANEL RBNU_243_ED2C5 True 0,160,0", states[3]);
            Assert.Contains("PANEL RBNU_243_CCDCE False", states[3]);
            Assert.Contains("PANEL RBNU_243_4AD57 True 200,200,200", states[4]);
            Assert.Contains("PANEL RBNU_243_ED2C5 False", states[4]);
            Assert.DoesNotContain("Exception in command", output);
        }

        // The session and licence commands answer as the refusing licence stand-ins make them: LIC is not authorised, the
        // logouts find no session, GOLOG's login fails; every such command behind CheckLogin stops there before any prompt.
        [Fact]
        public void LicenceCommandsAreRefused()
        {
            string[] licensed = { "GOABO", "GOCOO", "GOAGX", "GOGRI", "SMC", "SME", "GOISO" };
            string output = AGETests.Host("LIC\nkl060u7\nGOOUT\nGOLOG\n" + string.Join("\n", licensed) + "\nQUIT\n");
            Assert.Contains("False", Section(output, "LIC"));
            Assert.Contains("Sua licença já está liberada", Section(output, "kl060u7"));
            Assert.Contains("Sua licença já está liberada", Section(output, "GOOUT"));
            Assert.Contains("Login failed", Section(output, "GOLOG"));
            foreach (string c in licensed)
            {
                Assert.Contains("Login failed", Section(output, c));
                Assert.DoesNotContain("Select", Section(output, c));
            }
        }

        // Child: behind the licence check, the dialog args[0] driven as a user would, then what its command does with it.
        static int Drive_SessionDialog(string[] args)
        {
            void Show(Form f, Action<Form> user) { f.Shown += (s, e) => user(f); f.ShowDialog(); }
            T Find<T>(Form f, string name) where T : Control => (T)f.Controls.Find(name, true)[0];
            void Click(Form f, string name) => Find<Button>(f, name).PerformClick();
            switch (args[0])
            {
                case "MAPGRID":
                    for (int pass = 0; pass < 2; pass++)
                        Show(new MAPGRID(), f =>
                        {
                            Console.WriteLine("SHOWN " + Find<NumericUpDown>(f, "nrDX").Value.ToString("0.00", CultureInfo.InvariantCulture) + " " + Find<NumericUpDown>(f, "nrHT").Value.ToString("0.00", CultureInfo.InvariantCulture));
                            Find<NumericUpDown>(f, "nrDX").Value = 100; Find<NumericUpDown>(f, "nrDY").Value = 50; Find<NumericUpDown>(f, "nrHT").Value = 5;
                            Click(f, pass == 0 ? "btnOK" : "btnCancel");
                        });
                    var r = AGENGINE._mapgridRet;
                    Console.WriteLine("RETURN " + r.RETURN);
                    var (h, v, hl, vl) = AGENGINE.AGE_GRID_COORDS(new Coordinate(1320, 1110), new Coordinate(1050, 1020), 100, 50, 2, 7);
                    for (int i = 0; i < h.Count; i++) Console.WriteLine("H " + hl[i][0] + " " + string.Join(" ", h[i]));
                    for (int i = 0; i < v.Count; i++) Console.WriteLine("V " + vl[i][0] + " " + string.Join(" ", v[i]));
                    break;
                case "ABOUT":
                    ABOUT.EZK_RELEASE = "JALVAVIK EZ [24/04/2024]";
                    Show(new ABOUT(), f => { Console.WriteLine("RELEASE " + Find<Label>(f, "lblRelease").Text); Find<ComboBox>(f, "cmbIdioma").SelectedItem = "EN-US"; Click(f, "btnOK"); });
                    Console.WriteLine("LANG " + ABOUT.IDIOMAATUAL + " " + ABOUT.IDIOMAEZ);
                    Show(new ABOUT(), f => Click(f, "btnCancel"));
                    Console.WriteLine("LANG " + ABOUT.IDIOMAATUAL + " " + ABOUT.IDIOMAEZ);
                    break;
                case "MANAGER":
                    CoreApp.DocumentManager.Add("");
                    AUTOCAD.Cria_Layer("PLANTIO", System.Drawing.Color.Yellow);
                    AUTOCAD.CriaPlineLayer(new List<Coordinate> { new Coordinate(0, 0), new Coordinate(100, 0), new Coordinate(100, 50) }, "PLANTIO", 0, false);
                    AUTOCAD.CriaPlineLayer(new List<Coordinate> { new Coordinate(0, 0), new Coordinate(10, 0), new Coordinate(10, 10) }, "0", 0, true);
                    Console.SetIn(new StringReader("ALL\n\nTALHAO 1\n"));
                    string root = Path.GetFullPath("banco");
                    Show(new MANAGER(), f => { Find<TextBox>(f, "txtRaiz").Text = root; Find<ComboBox>(f, "cmbSafra").Text = "2025"; Click(f, "btnSave"); });
                    Console.WriteLine("SAVE " + AGENGINE._managerRet.RETURN + " " + AGENGINE._managerRet.SAFRA + " " + (MANAGER.RAIZ == root));
                    var cad = new AUTOCAD();
                    cad.aeSaveLines(AGENGINE._managerRet.SAFRA, MANAGER.RAIZ);
                    foreach (string l in File.ReadAllLines(Path.Combine(root, "2025", "TALHAO 1.txt"))) Console.WriteLine("FILE " + l);
                    MANAGER.RAIZ = null;
                    Show(new MANAGER(), f =>
                    {
                        var files = Find<CheckedListBox>(f, "lstFiles");
                        Console.WriteLine("SHOWN " + (Find<TextBox>(f, "txtRaiz").Text == root) + " " + Find<ComboBox>(f, "cmbSafra").Text + " " + string.Join("|", files.Items.Cast<string>()));
                        files.SetItemChecked(0, true);
                        Click(f, "btnImport");
                    });
                    Console.WriteLine("IMPORT " + AGENGINE._managerRet.RETURN + " " + Path.GetFileName(AGENGINE._managerRet.FILES.Single()));
                    CoreApp.DocumentManager.Add("");
                    cad.aeImportLines(AGENGINE._managerRet.FILES);
                    foreach (var pl in Polylines())
                    {
                        Console.WriteLine("DRAWN " + pl.Layer + " " + pl.Closed + " " + pl.NumberOfVertices + " " + pl.Length.ToString(CultureInfo.InvariantCulture));
                    }
                    break;
                case "HELP":
                    Directory.CreateDirectory(Path.Combine("C:", "Teltano", "AgEngine", "IMAGES", "HELP"));
                    new System.Drawing.Bitmap(40, 40).Save(@"C:\Teltano\AgEngine\IMAGES\HELP\EMPTY.png", System.Drawing.Imaging.ImageFormat.Png);
                    Show(new HELP(), f =>
                    {
                        var grid = Find<DataGridView>(f, "dgHelp");
                        string Rows() => string.Join("|", grid.Rows.Cast<DataGridViewRow>().Select(r => r.Cells[1].Value));
                        Find<TextBox>(f, "txtBusca").Text = "coordenadas";
                        Console.WriteLine("FOUND " + Rows());
                        Find<ComboBox>(f, "cbOrdem").SelectedIndex = 1;
                        Console.WriteLine("RECENT " + Rows());
                        Find<TextBox>(f, "txtBusca").Text = "";
                        Find<CheckBox>(f, "chkComandos").Checked = false;
                        Console.WriteLine("TUTORIALS " + Rows());
                        Click(f, "btnSair");
                    });
                    Console.WriteLine("RETURN " + AGENGINE._helpRet.RETURN);
                    break;
                case "KML":
                    File.WriteAllText("campo.kml", "<kml xmlns=\"http://www.opengis.net/kml/2.2\"><Placemark><Polygon><outerBoundaryIs><LinearRing><coordinates>" +
                        "-51,-23.5101947,0 -50.99,-23.5101947,0 -50.99,-23.5,0 -51,-23.5101947,0</coordinates></LinearRing></outerBoundaryIs></Polygon></Placemark>" +
                        "<Placemark><Point><coordinates>-51,-23.5</coordinates></Point></Placemark></kml>");
                    using (var zip = System.IO.Compression.ZipFile.Open("campo.kmz", System.IO.Compression.ZipArchiveMode.Create))
                        System.IO.Compression.ZipFileExtensions.CreateEntryFromFile(zip, "campo.kml", "doc.kml");
                    Console.WriteLine("KMZ " + string.Join(" ", AGENGINE.AE_READ_KML("campo.kmz", 4326).Single()));
                    Show(new COORDINATES(), f => { Find<TextBox>(f, "txtKml").Text = "campo.kml"; Click(f, "btnOk"); });
                    Console.WriteLine("RETURN " + AGENGINE._coordinatesRet.RETURN + " " + AGENGINE._coordinatesRet.CoordKMLFile);
                    AGENGINE.AGE_READ_OPTIONS();
                    CoreApp.DocumentManager.Add("");
                    new AUTOCAD().aeKmlIn(AGENGINE._coordinatesRet.CoordKMLFile);
                    foreach (var pl in Polylines())
                    {
                        Console.WriteLine("FIELD " + pl.Layer + " " + pl.Closed + " " + string.Join(" ", Enumerable.Range(0, pl.NumberOfVertices).Select(i => pl.GetPoint2dAt(i).X.ToString("0.0", CultureInfo.InvariantCulture) + "," + pl.GetPoint2dAt(i).Y.ToString("0.0", CultureInfo.InvariantCulture))));
                    }
                    break;
            }
            return 0;
        }

        static List<Autodesk.AutoCAD.DatabaseServices.Polyline> Polylines()
        {
            var db = HostApplicationServices.WorkingDatabase;
            using (var tr = db.TransactionManager.StartTransaction())
                return ((BlockTableRecord)tr.GetObject(SymbolUtilityServices.GetBlockModelSpaceId(db), OpenMode.ForRead)).Cast<ObjectId>()
                    .Select(id => (Autodesk.AutoCAD.DatabaseServices.Polyline)tr.GetObject(id, OpenMode.ForRead)).ToList();
        }

        static string Dialog(string name)
        {
            var (code, output) = Child.Run(Child.Exe, "SessionDialog " + name, Child.NewFolder());
            Assert.True(code == 0, output);
            return output;
        }

        // GOGRI: spacing 100 across and 50 up, kept for the next opening (where cancel gives RETURN 0); the grid over a window
        // picked from its top-right corner has a line at each multiple inside it, labelled with its coordinate.
        [Fact]
        public void MapGridDialogGivesLabelledLinesAtEachMultiple()
        {
            string output = Dialog("MAPGRID");
            Assert.Contains("SHOWN 1000.00 10.00", output);
            Assert.Contains("SHOWN 100.00 5.00", output);
            Assert.Contains("RETURN 0", output);
            var h = output.Split('\n').Where(l => l.StartsWith("H ")).Select(l => l.Trim()).ToArray();
            var v = output.Split('\n').Where(l => l.StartsWith("V ")).Select(l => l.Trim()).ToArray();
            Assert.Equal(new[] { "H 1100.00 (1100, 1020) (1100, 1110)", "H 1200.00 (1200, 1020) (1200, 1110)", "H 1300.00 (1300, 1020) (1300, 1110)" }, h);
            Assert.Equal(new[] { "V 1050.00 (1050, 1050) (1320, 1050)", "V 1100.00 (1050, 1100) (1320, 1100)" }, v);
        }

        // GOABO: the about box shows the release; the language chosen comes back in IDIOMAEZ beside the one it opened with
        // (so the command reloads the menus), and is the current one next time.
        [Fact]
        public void AboutBoxSwitchesTheLanguage()
        {
            string output = Dialog("ABOUT");
            Assert.Contains("RELEASE JALVAVIK EZ [24/04/2024]", output);
            Assert.Contains("LANG PT-BR EN-US", output);
            Assert.Contains("LANG EN-US EN-US", output);
        }

        // GOAGX: saving puts the selected polylines, layer and shape, in the crop year's file of the line bank; the bank then
        // lists that file, and importing it draws the lines again on their layers, the closed one closed.
        [Fact]
        public void LineBankSavesAndImportsTheLines()
        {
            string output = Dialog("MANAGER");
            Assert.Contains("SAVE 1 2025 True", output);
            Assert.Contains("FILE PLANTIO\tLINESTRING (0 0, 100 0, 100 50)", output);
            Assert.Contains("FILE 0\tLINEARRING (0 0, 10 0, 10 10, 0 0)", output);
            Assert.Contains("SHOWN True 2025 TALHAO 1.txt", output);
            Assert.Contains("IMPORT 2 TALHAO 1.txt", output);
            Assert.Contains("DRAWN PLANTIO False 3 150", output);
            Assert.Contains("DRAWN 0 True 3 34.142135623731", output);
        }

        // 002's HELP lists the shipped index: the search finds the topics by title or description (sorted by title, or the
        // most recent first); only the tutorials when commands are unticked; leaving gives RETURN 0.
        [Fact]
        public void HelpSearchesTheShippedIndex()
        {
            string output = Dialog("HELP");
            Assert.Contains("FOUND GOCOO - Sistema de coordenadas|GOGRI - Grade de coordenadas|GOPTO - Coordenada de um ponto", output);
            Assert.Contains("RECENT GOCOO - Sistema de coordenadas|GOPTO - Coordenada de um ponto|GOGRI - Grade de coordenadas", output);
            Assert.Contains("TUTORIALS Cadastro de areas licenciadas", output);
            Assert.Contains("RETURN 0", output);
        }

        // GOCOO with a KML: the dialog gives RETURN 2 and the file; its polygon (not the pin) is drawn closed on the fields
        // layer in the drawing's system (SIRGAS 2000 / UTM 22S). A KMZ is read through the KML inside it.
        [Fact]
        public void KmlPolygonIsDrawnInTheDrawingsSystem()
        {
            string output = Dialog("KML");
            Assert.Contains("KMZ (-51, -23.5101947) (-50.99, -23.5101947) (-50.99, -23.5)", output);
            Assert.Contains("RETURN 2 campo.kml", output);
            string field = output.Split('\n').Single(l => l.StartsWith("FIELD "));
            Assert.StartsWith("FIELD TALHOES True 500000.0,7400000.0 501020.9,7400000.0 ", field);
            Assert.Equal(3, field.Split(' ').Length - 3);
        }

        static List<FP> Ring(params double[] xy) => Enumerable.Range(0, xy.Length / 2).Select(i => new FP(xy[2 * i], xy[2 * i + 1])).ToList();

        // GOUNL's rule (1 m tolerance, 20 % may lie outside): a ring counts as outside when more than that fraction of its
        // area lies out of every licensed boundary grown by the tolerance; no boundaries (none licensed) leave every ring
        // outside; a degenerate ring encloses nothing to licence.
        [Fact]
        public void FilterCandidatesFindsRingsOutsideTheLicensedAreas()
        {
            AGENGINE.AGE_ALLOWED_LIMITS = new List<List<FP>> { Ring(0, 0, 100, 0, 100, 100, 0, 100, 0, 0), Ring(200, 0, 210, 0, 210, 10, 200, 10, 200, 0) };
            bool Outside(params List<FP>[] rings) => AGENGINE.AGE_FILTER_CANDIDATES(rings.ToList(), 1.0, 0.2, true, true);
            Assert.False(Outside(Ring(10, 10, 50, 10, 50, 50, 10, 50, 10, 10), Ring(201, 1, 209, 1, 209, 9, 201, 1)));
            Assert.False(Outside(Ring(99.5, 0, 100.9, 0, 100.9, 100, 99.5, 100, 99.5, 0)));   // outside only within the tolerance
            Assert.False(Outside(Ring(85, 0, 104, 0, 104, 100, 85, 100, 85, 0)));              // 3 of 19 outside
            Assert.True(Outside(Ring(80, 0, 110, 0, 110, 100, 80, 100, 80, 0)));               // 9 of 30 outside
            Assert.True(Outside(Ring(10, 10, 50, 10, 50, 50, 10, 10), Ring(120, 0, 130, 0, 130, 10, 120, 0)));
            Assert.False(Outside(Ring(300, 0, 310, 0, 300, 0), Ring(5, 5, 5, 5, 5, 5)));
            AGENGINE.AGE_ALLOWED_LIMITS = null;
            Assert.True(Outside(Ring(10, 10, 50, 10, 50, 50, 10, 10)));
        }

        // GOPTO's DMS: seconds rounded to 2 decimals carry into minutes and degrees; the sign stays in front.
        [Fact]
        public void DecimalDegreesBecomeDegreesMinutesSeconds()
        {
            Assert.Equal("-22° 30' 00.00\"", AGENGINE.AGE_DECIMAL_DMS(-22.5));
            Assert.Equal("45° 07' 30.60\"", AGENGINE.AGE_DECIMAL_DMS(45.12516666667));
            Assert.Equal("11° 00' 00.00\"", AGENGINE.AGE_DECIMAL_DMS(10.999999999));
        }

        // Geographic systems pass through AGE_GET_LL; a grid over degrees gets the geographic decimals, and a spacing of 0 no
        // lines that way.
        [Fact]
        public void GeographicInputKeepsItsDegrees()
        {
            Assert.Equal(new Coordinate(-51, -23), AGENGINE.AGE_GET_LL(new List<Coordinate> { new Coordinate(-51, -23) }, 4674).Single());
            var (h, v, hl, vl) = AGENGINE.AGE_GRID_COORDS(new Coordinate(-51.04, -23.05), new Coordinate(-50.93, -22.98), 0.05, 0, 2, 7);
            Assert.Equal(new[] { "-51.0000000", "-50.9500000" }, hl.Select(l => l[0]));
            Assert.Empty(v);
        }
    }
}
