using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.Runtime;
using Xunit;
using CoreApp = Autodesk.AutoCAD.ApplicationServices.Core.Application;

namespace Tests
{
    /// <summary>What a user draws or reads that the console host has no command for: an arc, a circle and a polyline with
    /// an arc segment (ARC, CIRCLE, PLINE's Arc), a layer, a field's tags (XData, Object Data) and their print, a table's
    /// cells, and a Lisp list a command leaves (!NAME); SSC's smoothing behind its login.</summary>
    public class MelrovanCurveEditingTestCommands
    {
        [CommandMethod("TESTARCS")]
        public void Arcs()
        {
            var db = CoreApp.DocumentManager.MdiActiveDocument.Database;
            using (var tr = db.TransactionManager.StartTransaction())
            {
                var space = (BlockTableRecord)tr.GetObject(db.CurrentSpaceId, OpenMode.ForWrite);
                var bulged = new Polyline();
                bulged.AddVertexAt(0, new Point2d(100, 600), 1, 0, 0);
                bulged.AddVertexAt(1, new Point2d(120, 600), 0, 0, 0);
                bulged.AddVertexAt(2, new Point2d(130, 600), 0, 0, 0);
                foreach (Entity e in new Entity[] { new Arc(new Point3d(0, 600, 0), 10, 0, Math.PI / 2), new Circle(new Point3d(50, 600, 0), Vector3d.ZAxis, 5), bulged })
                {
                    e.SetDatabaseDefaults(db);
                    space.AppendEntity(e);
                    tr.AddNewlyCreatedDBObject(e, true);
                }
                tr.Commit();
            }
        }

        [CommandMethod("TESTTABLE")]
        public void TableCells()
        {
            var db = CoreApp.DocumentManager.MdiActiveDocument.Database;
            using (var tr = db.TransactionManager.StartTransaction())
                foreach (ObjectId id in (BlockTableRecord)tr.GetObject(db.CurrentSpaceId, OpenMode.ForRead))
                    if (tr.GetObject(id, OpenMode.ForRead) is Table t)
                        for (int r = 0; r < t.NumRows; r++)
                            Console.WriteLine("TABLE " + string.Join(" | ", Enumerable.Range(0, t.NumColumns).Select(c => t.Cells[r, c].TextString)));
        }

        [CommandMethod("TESTLISP")]
        public void Lisp()
        {
            var doc = CoreApp.DocumentManager.MdiActiveDocument;
            string name = doc.Editor.GetString("\nName:").StringResult;
            var list = (TypedValue[])doc.GetLispSymbol(name);
            Console.WriteLine("LISP " + name + " = " + string.Join(" ", list.Where(v => v.Value != null).Select(v => Convert.ToDouble(v.Value).ToString("0.###", CultureInfo.InvariantCulture))));
        }

        // A layer, as the Lisp side makes MELROVAN's temporary layer (-LAYER).
        [CommandMethod("TESTEDITLAYER")]
        public void Layer()
        {
            var doc = CoreApp.DocumentManager.MdiActiveDocument;
            string name = doc.Editor.GetString("\nLayer:").StringResult;
            using (var tr = doc.Database.TransactionManager.StartTransaction())
            {
                var layers = (LayerTable)tr.GetObject(doc.Database.LayerTableId, OpenMode.ForWrite);
                var layer = new LayerTableRecord { Name = name };
                layers.Add(layer);
                tr.AddNewlyCreatedDBObject(layer, true);
                tr.Commit();
            }
        }

        static int tagged;

        // The last entity gets a field's tags (XData AGKEXPORT, AGKDATA) and an Object Data record (table B2T, NOME: L1, L2...).
        [CommandMethod("TESTEDITTAG")]
        public void Tag()
        {
            var db = CoreApp.DocumentManager.MdiActiveDocument.Database;
            var tables = Autodesk.Gis.Map.HostMapApplicationServices.Application.ActiveProject.ODTables;
            if (!tables.IsTableDefined("B2T"))
            {
                var fields = new Autodesk.Gis.Map.ObjectData.FieldDefinitions();
                fields.Add("NOME", "", Autodesk.Gis.Map.Constants.DataType.Character, 0);
                tables.Add("B2T", fields, "", true);
            }
            using (var tr = db.TransactionManager.StartTransaction())
            {
                var apps = (RegAppTable)tr.GetObject(db.RegAppTableId, OpenMode.ForWrite);
                foreach (var app in new[] { "AGKEXPORT", "AGKDATA" })
                    if (!apps.Has(app)) { var r = new RegAppTableRecord { Name = app }; apps.Add(r); tr.AddNewlyCreatedDBObject(r, true); }
                var id = Autodesk.AutoCAD.Internal.Utils.EntLast();
                tr.GetObject(id, OpenMode.ForWrite).XData = new ResultBuffer(new TypedValue((int)DxfCode.ExtendedDataRegAppName, "AGKEXPORT"), new TypedValue((int)DxfCode.ExtendedDataAsciiString, "C1#F1#T1"), new TypedValue((int)DxfCode.ExtendedDataRegAppName, "AGKDATA"), new TypedValue((int)DxfCode.ExtendedDataAsciiString, "D1"));
                var record = Autodesk.Gis.Map.ObjectData.Record.Create();
                tables["B2T"].InitRecord(record);
                record[0].Assign("L" + ++tagged);
                tables["B2T"].AddRecord(record, id);
                tr.Commit();
            }
        }

        // Each entity's XData strings and Object Data: "TAGS <kind> <xdata> | <table>:<values>".
        [CommandMethod("TESTEDITTAGS")]
        public void Tags()
        {
            var db = CoreApp.DocumentManager.MdiActiveDocument.Database;
            var tables = Autodesk.Gis.Map.HostMapApplicationServices.Application.ActiveProject.ODTables;
            using (var tr = db.TransactionManager.StartTransaction())
                foreach (ObjectId id in (BlockTableRecord)tr.GetObject(db.CurrentSpaceId, OpenMode.ForRead))
                {
                    var e = (Entity)tr.GetObject(id, OpenMode.ForRead);
                    var od = tables.GetObjectRecords(0, id, Autodesk.Gis.Map.Constants.OpenMode.OpenForRead, false).Select(r => r.TableName + ":" + r[0].StrValue);
                    string fit = e is Spline sp ? " fit " + string.Join(" ", Enumerable.Range(0, sp.NumFitPoints).Select(i => XY(sp.GetFitPointAt(i)))) : "";
                    Console.WriteLine("TAGS " + e.GetType().Name + fit + " " + string.Join(" ", (e.XData?.AsArray() ?? new TypedValue[0]).Select(v => v.Value)) + " | " + string.Join(" ", od));
                }
        }

        static string XY(Point3d p) => p.X.ToString("0.###", CultureInfo.InvariantCulture) + "," + p.Y.ToString("0.###", CultureInfo.InvariantCulture);

        // SSC's smoothing behind its login (PARALELISMO.SmoothCurve, the three-point moving average) on the picked
        // polyline's vertices.
        [CommandMethod("TESTEDITSMOOTH")]
        public void Smooth()
        {
            var doc = CoreApp.DocumentManager.MdiActiveDocument;
            var pick = doc.Editor.GetEntity("\nPolyline:");
            var pts = new Point3dCollection();
            using (var tr = doc.Database.TransactionManager.StartTransaction())
            {
                var pl = (Polyline)tr.GetObject(pick.ObjectId, OpenMode.ForRead);
                for (int i = 0; i < pl.NumberOfVertices; i++) pts.Add(pl.GetPoint3dAt(i));
            }
            var smooth = AppDomain.CurrentDomain.GetAssemblies().First(a => a.GetName().Name == "MELROVAN").GetType("MELROVAN.PARALELISMO").GetMethod("SmoothCurve");
            object pair = smooth.Invoke(null, new object[] { pts });
            var result = (Point3dCollection)pair.GetType().GetField("Item1").GetValue(pair);
            Console.WriteLine("SMOOTH " + string.Join(" ", result.Cast<Point3d>().Select(XY)));
        }
    }

    // MELROVAN's polyline and curve editing, smoothing, selection.
    public class MelrovanCurveEditingTests
    {
        // Child: the host as MelrovanTests starts it, fed the lines of args[0]; the DVPT dialog is answered as a user
        // would (spacing args[1], originals erased, the second time only inside the fields, Aplicar; the third time its
        // table button), other boxes are printed and closed.
        static int Drive_MelrovanCurveEditingHost(string[] args)
        {
            Console.SetIn(new StringReader(File.ReadAllText(args[0])));
            int dvpt = 0;
            var t = new Timer { Interval = 200 };
            t.Tick += (s, e) =>
            {
                foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
                {
                    if (f.Name == "DVPT")
                    {
                        if (dvpt == 0) Console.WriteLine("DVPT " + f.Text + " | " + string.Join(" | ", new[] { "lblSpc", "btnAplicar", "btnSair" }.Select(n => f.Controls.Find(n, true)[0].Text)));
                        ((CheckBox)f.Controls.Find("chkLimites", true)[0]).Checked = ++dvpt == 2;
                        if (dvpt == 3) { ((Button)f.Controls.Find("btnTabela", true)[0]).PerformClick(); continue; }
                        ((NumericUpDown)f.Controls.Find("nrSpc", true)[0]).Value = decimal.Parse(args[1], CultureInfo.InvariantCulture);
                        ((CheckBox)f.Controls.Find("chkApagar", true)[0]).Checked = true;
                        ((Button)f.Controls.Find("btnAplicar", true)[0]).PerformClick();
                        continue;
                    }
                    Console.WriteLine("BOX: " + f.Text + " " + f.GetType().GetField("msgbox_text", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)?.GetValue(f));
                    f.Close();
                }
            };
            t.Start();
            return Autodesk.AutoCAD.Host.CommandLine.Main(new[] { "/b", @"c:\teltano\agrocad\temp\intcad.scr" });
        }

        static string Host(string input, string spacing = "5")
        {
            string home = Child.NewFolder(), bin = AppDomain.CurrentDomain.BaseDirectory;
            Child.SetupHost(home, "003_AGE", "040_MELROVAN");
            File.WriteAllText(Path.Combine(home, "input.txt"), "NETLOAD " + Path.Combine(bin, "Tests.exe") + "\n" + input + "\nQUIT\n");
            var (code, output) = Child.Run(Child.Exe, "MelrovanCurveEditingHost input.txt " + spacing, home);
            Assert.True(code == 0, output);
            Assert.DoesNotContain("Exception in command", output);
            return output;
        }

        // The editing commands, each on its own polyline (a pick selects it): lpo joins two lines whose ends meet within
        // the distance and deviation; k433 puts a vertex every spacing (stretched per segment, the original erased);
        // k9463 keeps segments between the two lengths; k761 resamples and cuts the corner sharper than its angle (with "6",
        // the spacing stretched to fit each line: 10.5 in five steps of 2.1, then 10 in five of 2);
        // dvpdnt cuts every NRVERT vertices; sua straightens; k9125 makes a spline; K4R32R3 turns arc and circle into
        // chords of A_ANGMIN degrees; beto puts a vertex where the second line crosses the first; k530911n3 smooths
        // through a spline and the topology clean-up, keeping layer and colour.
        [Fact]
        public void EditingCommandsRedrawThePolylines()
        {
            string output = Host(string.Join("\n", new[]
            {
                "(setq NOM_LAY_MANOBRAS \"0\")", "PLINE 0,0 10,0 20,1", "", "PLINE 20.5,1.2 30,3 40,3", "", "lpo", "5,0", "30,3", "", "30", "2",
                "PLINE 0,100 7.3,100 7.3,105", "", "k433", "3,100", "", "2", "6", "6",
                "PLINE 0,200 10,200 10,203", "", "k9463", "5,200", "", "1", "2",
                "PLINE 0,300 10,300 10,310", "", "k761", "5,300", "", "2", "120", "s", "x",
                "PLINE 0,400 1,400 2,400 3,400 4,400 5,400", "", "(setq NRVERT 3)", "dvpdnt", "0.5,400", "",
                "PLINE 0,500 10,500 20,510 40,510", "", "sua", "5,500", "",
                "PLINE 0,700 10,700 20,705", "", "k9125", "5,700", "",
                "TESTARCS", "(setq A_ANGMIN 10)", "K4R32R3", "10,600", "55,600", "130,600", "",
                "PLINE 0,800 10,800", "", "PLINE 5,795 5,805", "", "beto", "2,800", "", "5,797", "",
                "TESTEDITLAYER", "TMP", "(setq NOM_LAY_TEMP \"TMP\")", "(setq OPCAO \"1\")", "PLINE 0,900 10,900 20,905 30,900", "", "TESTEDITTAG", "k530911n3", "10,900", "",
                "TESTEDITTAGS", "PLINE 0,1000 10.5,1000", "", "PLINE 0,1100 10,1100", "", "k761", "5,1000", "5,1100", "", "2", "120", "s", "6",
                "PLINE 0,1200 2,1200 2,1202 0,1202 C", "dvpdnt", "1,1200", "",
                "PLINE 0,1300 10,1300 10,1310 0,1310 C", "k761", "5,1300", "", "20", "120", "s", "x", "LIST",
            }));
            string[] all = Listed(output);
            Assert.Equal(new[]
            {
                P("0,0 10,0 20,1 20.5,1.2 30,3 40,3"),
                P("0,100 2.4333,100 4.8667,100 7.3,100 7.3,100 7.3,102.5 7.3,105"),
                P("0,200 2,200 4,200 6,200 8,200 10,200 10,201.5 10,203"),
                P("0,300 2,300 4,300 6,300 8,300 9,300 9.75,300.25 10,301 10,302 10,304 10,306 10,308 10,310"),
                P("0,400 1,400 2,400"), P("2,400 3,400 4,400"), P("4,400 5,400"),
                P("0,500 29.4579,510 39.9579,510 40,510"),
                "SPLINE Layer: \"0\"", // through the vertices (below)
                P("10,600 9.8481,601.7365 9.3969,603.4202 8.6603,605 7.6604,606.4279 6.4279,607.6604 5,608.6603 3.4202,609.3969 1.7365,609.8481 0,610"),
            }, all.Take(10));
            Assert.Matches("^" + Regex.Escape(P("55,600 54.924,600.8682")) + "( [^ ]+){34} 55.0000,600.0000$", all[10]);
            // The bulge (a half circle of radius 10) in 17 chords, under 10 degrees each; the straight piece stays.
            Assert.Matches("^" + Regex.Escape(P("100,600 100.1703,598.1625")) + "( [^ ]+){6} 109.0773,590.0427 110.9227,590.0427( [^ ]+){7} 120.0000,600.0000 130.0000,600.0000$", all[11]);
            Assert.Equal(new[] { P("0,800 10,800"), P("5,795 5,800 5,805") }, all.Skip(12).Take(2));
            // The smoothed line passes through the vertices and is denser (precision 10 per span), back on the source's
            // layer from the temporary one with the source's XData; the clean-up's profile is missing, which the command says.
            Assert.Matches("^" + Regex.Escape(P("0,900 1.0027,899.9782")) + "( [^ ]+){8} 10.0000,900.0000( [^ ]+){9} 20.0000,905.0000( [^ ]+){9} 30.0000,900.0000$", all[14]);
            // dvpdnt cuts a closed outline through its closing edge too; k761 cuts each corner of a closed square, the last
            // one and the join at the first included (an octagon), and the join again at each later pass.
            Assert.Equal(new[] { P("0,1000 2.1,1000 4.2,1000 6.3,1000 8.4,1000 10.5,1000"), P("0,1100 2,1100 4,1100 6,1100 8,1100 10,1100"),
                P("0,1200 2,1200 2,1202"), P("2,1202 0,1202 0,1200"), P("10,1305 8.75,1308.75 5,1310 1.25,1308.75 0,1305 1.25,1301.25 " +
                "3.125,1300.625 5,1300.3125 6.875,1300.625 7.8125,1300.9375 8.6719,1301.6406 9.375,1303.125") }, all.Skip(15));
            Assert.Contains("BOX:  Arquivo não existe", output);
            Assert.Contains("Distância máxima entre vértices (>= 1.00) <1> 2", output);
            var tags = Regex.Matches(output, "TAGS (.*)").Cast<Match>().Select(m => m.Groups[1].Value).ToList();
            Assert.Contains("Spline fit 0,700 10,700 20,705  | ", tags);
            Assert.Equal("Polyline AGKEXPORT C1#F1#T1 AGKDATA D1 | ", tags.Last());
        }

        // lpo joins three lines in a row pairwise: the first with the second, the third alone, the second drawn once.
        [Fact]
        public void JoinedLinesAreDrawnOnce()
        {
            string output = Host(string.Join("\n", new[]
            {
                "(setq NOM_LAY_MANOBRAS \"0\")", "PLINE 0,0 10,0", "", "PLINE 11,0 20,0", "", "PLINE 21,0 30,0", "", "lpo", "5,0", "15,0", "25,0", "", "30", "2", "LIST",
            }));
            Assert.Equal(new[] { P("0,0 10,0 11,0 20,0"), P("21,0 30,0") }, Listed(output));
        }

        // k9125 makes the spline of a polyline on a layer other than the current one on the polyline's layer.
        [Fact]
        public void SplineKeepsThePolylinesLayer()
        {
            string output = Host(string.Join("\n", new[]
            {
                "TESTEDITLAYER", "TMP", "(setvar \"CLAYER\" \"TMP\")", "PLINE 0,0 10,0 20,5", "", "(setvar \"CLAYER\" \"0\")", "k9125", "5,0", "", "LIST",
            }));
            Assert.Equal(new[] { "SPLINE Layer: \"TMP\"" }, Listed(output));
        }

        // Centre points: ctd halfway between the outline's crossings with a line through its vertex mean (Lisp $CEN),
        // k93646397 the vertex mean, k6370 a point and k600 Lisp TMPCEN at the middle of the crossings of the horizontal
        // through the mean. Selections: sfen (fence), ssp (vertex count of the picked polylines; a second pick drops one).
        // DVPT's dialog (spacing 2.5, originals erased, distributed) puts points along the picked line, or only along its
        // pieces inside the picked fields; its table button counts the points in each picked field.
        [Fact]
        public void CentrePointsSelectionsAndPointsAlongALine()
        {
            string output = Host(string.Join("\n", new[]
            {
                "PLINE 0,0 10,0 10,10 0,10 C", "ctd", "0,5", "", "TESTLISP $CEN",
                "PLINE 100,0 104,0 104,4 100,4 C", "k93646397", "100,2", "",
                "PLINE 200,0 220,0 220,10 200,10 C", "k6370", "200,5", "",
                "PLINE 300,0 330,0 330,10 300,10 C", "k600", "300,5", "", "TESTLISP TMPCEN",
                "sfen", "-1,5", "11,5", "", "ssp", "0,2", "100,1", "0,2", "",
                "PLINE 0,500 10,500", "", "DVPT", "5,500", "",
                "(setq NOM_LAY_TALHOES \"0\")", "PLINE 5,595 15,595 15,605 5,605 C", "PLINE 0,600 20,600", "", "DVPT", "1,600", "", "5,597", "",
                "DVPT", "5,597", "", "20,620", "TESTTABLE",
                "LIST",
            }), "2.5");
            Assert.Contains("LISP $CEN = 5 5 0", output);
            Assert.Contains("LISP TMPCEN = 315 5 0", output);
            Assert.Contains("Command: DVPT\n\nSelecione as linhas: \nSelect objects:", output);
            Assert.Contains("DVPT Inserir Pontos por Espaçamento | Distância entre Pontos (m) | Aplicar | Sair", output);
            Assert.Contains("The SS is good and has 1 entities.", output);
            Assert.Equal(new[] { "4", "8", "4" }, Regex.Matches(output, "Número de vértices: (\\d+)").Cast<Match>().Select(m => m.Groups[1].Value));
            var points = Listed(output).Where(e => e.StartsWith("POINT")).Select(e => e.Substring(e.LastIndexOf(' ') + 1));
            Assert.Equal(new[] { "5.0000,5.0000", "102.0000,2.0000", "210.0000,5.0000", "0.0000,500.0000", "2.5000,500.0000", "5.0000,500.0000", "7.5000,500.0000", "10.0000,500.0000",
                "5.0000,600.0000", "7.5000,600.0000", "10.0000,600.0000", "12.5000,600.0000", "15.0000,600.0000" }, points);
            Assert.Equal(5, Listed(output).Count(e => e.StartsWith("LWPOLYLINE")));
            Assert.Equal(new[] { "CONTAGEM DE PLANTAS | ", "TALHÃO | PLANTAS", "? | 5" }, Regex.Matches(output, "(?m)^TABLE (.*)").Cast<Match>().Select(m => m.Groups[1].Value));
        }

        // The tagged lines' smoothing and subdividing (the tags: XData and Object Data read through GetODRecords):
        // SSMTH adds a spline-fitted copy (precision 2) with the XData; k63516463 stretches the spacing to divide the
        // length evenly and adds the fitted copy (precision 10) with XData and the source's Object Data, and a spline's
        // polyline; krcu puts a vertex every spacing and the rest at the end, fitted at precision 99, erasing the source
        // ("6"). SelectByPolyline picks what crosses a polyline's outline. SSC stops at the refused login; behind it, its
        // moving average.
        [Fact]
        public void SmoothingSubdividingAndSelectingByOutline()
        {
            string output = Host(string.Join("\n", new[]
            {
                "PLINE 0,0 10,0 20,5 30,0", "", "TESTEDITTAG", "SSMTH", "10,0", "",
                "PLINE 0,100 11,100", "", "TESTEDITTAG", "PLINE 0,400 10,400 20,405", "", "k9125", "10,400", "", "k63516463", "5,100", "10,400", "", "2", "10", "x",
                "PLINE 0,200 10.5,200", "", "TESTEDITTAG", "krcu", "5,200", "", "2", "6", "c",
                "PLINE 500,0 510,0 510,10 500,10 C", "PLINE 502,2 508,8", "", "PLINE 520,0 530,0", "", "SelectByPolyline", "505,0",
                "PLINE 0,300 3,303 6,300 9,303", "", "SSC", "TESTEDITSMOOTH", "0,300",
                "TESTEDITTAGS", "LIST",
            }));
            string[] all = Listed(output);
            string[] Points(int i) => all[i].Split(' ').Skip(3).ToArray();
            Assert.Equal(11, all.Length);
            Assert.Equal(new[] { "0.0000,0.0000", "10.0000,0.0000", "20.0000,5.0000", "30.0000,0.0000" }, Points(1).Where((p, i) => i % 2 == 0));
            Assert.Equal(7, Points(1).Length);
            // 11 in 5 parts of 2.2.
            var sub = Points(4);
            Assert.Equal(1 + 5 * 10, sub.Length);
            Assert.Equal(new[] { "0.0000,100.0000", "2.2000,100.0000", "4.4000,100.0000", "6.6000,100.0000", "8.8000,100.0000", "11.0000,100.0000" }, sub.Where((p, i) => i % 10 == 0));
            // A spline becomes a polyline through its fit points (precision 10), the spline kept.
            Assert.Equal(new[] { "0.0000,400.0000", "10.0000,400.0000", "20.0000,405.0000" }, Points(5).Where((p, i) => i % 10 == 0));
            Assert.Equal(21, Points(5).Length);
            Assert.StartsWith("SPLINE", all[3]);
            var dense = Points(6);
            Assert.Equal(1 + 5 * 99, dense.Length);
            Assert.Equal(new[] { "0.0000,200.0000", "2.0000,200.0000", "4.0000,200.0000", "6.0000,200.0000", "8.0000,200.0000", "10.5000,200.0000" }, dense.Where((p, i) => i % 99 == 0));
            Assert.Equal(new[]
            {
                "Polyline AGKEXPORT C1#F1#T1 AGKDATA D1 | B2T:L1", "Polyline AGKEXPORT C1#F1#T1 AGKDATA D1 | ",
                "Polyline AGKEXPORT C1#F1#T1 AGKDATA D1 | B2T:L2", "Spline fit 0,400 10,400 20,405  | ", "Polyline AGKEXPORT C1#F1#T1 AGKDATA D1 | B2T:L2",
                "Polyline  | ", "Polyline AGKEXPORT C1#F1#T1 AGKDATA D1 | ",
            }, Regex.Matches(output, "TAGS (.*)").Cast<Match>().Select(m => m.Groups[1].Value).Take(7));
            Assert.Contains("Number of selected objects = 2", output);
            Assert.Contains("Command: SSC\nBOX: Login Login failed", output);
            Assert.Contains("SMOOTH 0,300 3,301 6,302 9,303", output);
            Assert.Equal(P("0,300 3,303 6,300 9,303"), all[10]);
        }

        // A polyline on layer 0 as Listed shows it, from points "x,y ...".
        static string P(string pts) => "LWPOLYLINE Layer: \"0\" " + string.Join(" ", pts.Split(' ').Select(p => string.Join(",", p.Split(',').Select(v => double.Parse(v, CultureInfo.InvariantCulture).ToString("0.0000", CultureInfo.InvariantCulture)))));

        // The entities after the last LIST, one line each: kind, layer and points "x,y" (4 decimals as listed).
        static string[] Listed(string output) =>
            Regex.Split(output.Substring(output.LastIndexOf("Command: LIST")), @"\n(?= *\S+ +Layer: )").Skip(1)
                .Select(e => Regex.Replace(e.Split('\n')[0].Trim(), @"\s+", " ") + string.Concat(Regex.Matches(e, @"X=\s*(\S+)\s+Y=\s*(\S+)")
                    .Cast<Match>().Select(m => " " + m.Groups[1].Value + "," + m.Groups[2].Value)))
                .ToArray();
    }
}
