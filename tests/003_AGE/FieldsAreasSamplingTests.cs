using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using AGE;
using NetTopologySuite.Geometries;
using Xunit;

namespace Tests
{
    // The AGE add-in's fields, areas, parcels and sampling grids.
    public class FieldsAreasSamplingTests
    {
        // Child: the host as in AGETests, where the engine's number box is answered with args[0] and the AEC dialog (area
        // labels; its title printed) with text height args[1] and its polygons box ticked, each by its OK button; other
        // boxes are printed and closed.
        static int Drive_FieldsHost(string[] args)
        {
            var t = new Timer { Interval = 200 };
            t.Tick += (s, e) =>
            {
                foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
                {
                    if (f.Controls.Find("num", false).FirstOrDefault() is NumericUpDown num)
                    {
                        num.Value = decimal.Parse(args[0], CultureInfo.InvariantCulture);
                        ((Button)f.Controls.Find("ok", false)[0]).PerformClick();
                    }
                    else if (f is AEC)
                    {
                        Console.WriteLine("AEC: " + f.Text);
                        ((NumericUpDown)f.Controls.Find("nrHText", true)[0]).Value = decimal.Parse(args[1], CultureInfo.InvariantCulture);
                        ((CheckBox)f.Controls.Find("chkCriarPol", true)[0]).Checked = true;
                        ((Button)f.Controls.Find("btnOK", true)[0]).PerformClick();
                    }
                    else
                    {
                        Console.WriteLine("BOX: " + f.Text + "\n" + f.GetType().GetField("msgbox_text", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)?.GetValue(f)
                            + string.Join("\n", f.Controls.Cast<Control>().Select(c => c.Text)));
                        f.Close();
                    }
                }
            };
            t.Start();
            return Autodesk.AutoCAD.Host.CommandLine.Main(new[] { "/b", @"c:\teltano\agrocad\temp\intcad.scr" });
        }

        static string Host(string input, string number = "0", string textHeight = "0") => AGETests.Host(input, "FieldsHost " + number + " " + textHeight);

        // The entities after the last LIST, one string each.
        static string[] Listed(string output, string kind = "LWPOLYLINE") =>
            output.Substring(output.LastIndexOf("Command: LIST")).Split(new[] { kind }, StringSplitOptions.None).Skip(1).ToArray();

        static string[] OnLayer(string output, string layer) => Listed(output).Where(p => p.Contains("Layer: \"" + layer + "\"")).ToArray();

        // aeGET and aeCAD draw on the fields layer the region that the drawing's lines close around the pick (like
        // BPOLY): a square halved by a line gives the half that was clicked; aeCAD first asks (its box closed: No) which
        // fields to highlight.
        [Fact]
        public void FieldIsTracedFromTheLinesAroundThePick()
        {
            string output = Host("PLINE\n0,0\n100,0\n100,100\n0,100\nC\nLINE\n60,0\n60,100\n\naeGET\n25,50\n\naeCAD\n80,50\n\nLIST\nQUIT\n");
            Assert.Contains("BOX: Visualização de Talhões\nDestacar apenas os talhões cadastrados DO PROJETO ATUAL?", output.Replace("\r", ""));
            string[] fields = OnLayer(output, "TALHOES");
            Assert.Equal(2, fields.Length);
            Assert.Contains("area   6000.0000", fields[0]);
            Assert.Contains("area   4000.0000", fields[1]);
        }

        // aeSMP keeps every n-th selected point (n typed in the number box), with its elevation; the others are erased.
        [Fact]
        public void SamplingKeepsEveryNthPoint()
        {
            string output = Host("POINT\n0,0,1\nPOINT\n1,0,2\nPOINT\n2,0,3\nPOINT\n3,0,4\nPOINT\n4,0,5\naeSMP\nALL\n\nLIST\nQUIT\n", "2");
            string[] points = Listed(output, "POINT  Layer");
            Assert.Equal(3, points.Length);
            Assert.Contains("X=    2.0000  Y=    0.0000  Z=    3.0000", points[1]);
            Assert.Contains("X=    4.0000  Y=    0.0000  Z=    5.0000", points[2]);
        }

        // ARAIO dissolves touching outlines into one field, the separate one stays apart; jtal links all of them, the
        // far one by a thin strip, into one outline, and leaves out a two-vertex line in the selection.
        [Fact]
        public void TouchingOutlinesAreDissolvedIntoOneField()
        {
            string fields = "PLINE\n0,0\n10,0\n10,10\n0,10\nC\nPLINE\n10,0\n20,0\n20,10\n10,10\nC\nPLINE\n50,0\n60,0\n60,10\n50,10\nC\n";
            string output = Host(fields + "ARAIO\nALL\n\nLIST\nQUIT\n");
            Assert.Equal(new[] { "area   200.0000", "area   100.0000" }, OnLayer(output, "TALHOES").Select(p => p.Split('\n').First(l => l.Contains("area")).Trim()));
            output = Host(fields + "jtal\nALL\n\nLIST\nQUIT\n");
            Assert.Contains("area   300.0013", Listed(output).Last());
            output = Host(fields + "PLINE\n30,30\n40,30\n\njtal\nALL\n\nLIST\nQUIT\n");
            Assert.Contains("area   300.0013", Listed(output).Last());
        }

        // k60div cuts the field (taken from the fields layer only) along the selected line (a 0.01 cut): two halves on the
        // fields layer, drawn closed.
        [Fact]
        public void FieldIsDividedAlongTheCuttingLine()
        {
            string output = Host("(setq AGK_PRODUCT_DESCRIPTION \"AGKEZ\")\nk60div\n\n(setvar \"CLAYER\" \"TALHOES\")\nPLINE\n0,0\n100,0\n100,50\n0,50\nC\n(setvar \"CLAYER\" \"0\")\nPLINE\n50,-10\n50,60\n\nk60div\n0,0\n\n50,-10\n\nLIST\nQUIT\n");
            string[] fields = OnLayer(output, "TALHOES");
            Assert.Equal(3, fields.Length);
            Assert.Contains("area   5000.0000", fields[0]); // the field itself stays
            string[] halves = fields.Skip(1).ToArray();
            Assert.All(halves, h => Assert.Contains("area   2499.7500", h));
            Assert.Contains("at point  X=   49.9950  Y=    0.0000", halves[0]);
            Assert.Equal(5, halves[0].Split(new[] { "at point" }, StringSplitOptions.None).Length - 1);
        }

        // aeENC draws the regions the inner lines cut from the outer polygon; GOAEC, through its dialog (text height 3,
        // polygons), also labels each with its area in hectares; GOSUM writes the sum of closed outlines at a pick. The
        // dialog's title and its first prompt are the program's texts.
        [Fact]
        public void EnclosedAreasAreDrawnLabelledAndSummed()
        {
            string square = "PLINE\n0,0\n200,0\n200,100\n0,100\nC\nPLINE\n50,-10\n50,50\n50,110\n\n";
            string output = Host(square + "aeENC\n0,0\n\n50,-10\n\nLIST\nQUIT\n");
            Assert.Equal(new[] { "5000.0000", "15000.0000" }, Listed(output).Skip(2).Select(p => p.Substring(p.IndexOf("area") + 4).Trim().Split('\n')[0]).OrderBy(a => a.Length));

            output = Host(square + "GOAEC\n0,0\n\n50,-10\n\nLIST\nQUIT\n", "0", "3");
            string[] texts = Listed(output, "TEXT  Layer");
            Assert.Equal(new[] { "0.50 ha", "1.50 ha" }, texts.Select(t => t.Substring(t.IndexOf("Text ") + 5).Split('\n')[0].Trim()).OrderBy(t => t));
            Assert.All(texts, t => Assert.Contains("height 3.0000", t));
            Assert.Contains("AEC: Rótulos de área", output);
            Assert.Contains("Selecione as áreas (polilinhas fechadas): ", output);

            output = Host("PLINE\n0,0\n100,0\n100,100\n0,100\nC\nPLINE\n200,0\n250,0\n250,100\n200,100\nC\nGOSUM\nALL\n\n300,300\nLIST\nQUIT\n");
            Assert.Contains("1.50 ha", Listed(output, "TEXT  Layer").Single());
        }

        // aePTG covers the points' boundary with square cells (5 typed as the size); aeSMG keeps one point per cell, the
        // one nearest its centre, with its elevation.
        [Fact]
        public void PointsGetAGridAndOneSamplePerCell()
        {
            string points = "POINT\n0,0,1\nPOINT\n10,0,2\nPOINT\n10,10,3\nPOINT\n0,10,4\nPOINT\n2.4,2.6,7\nPOINT\n1,1,8\n";
            string output = Host(points + "aePTG\nALL\n\n5\nLIST\nQUIT\n");
            Assert.Equal(4, Listed(output).Length);
            Assert.All(Listed(output), c => Assert.Contains("area   25.0000", c));

            output = Host(points + "aeSMG\nALL\n\n5\nLIST\nQUIT\n", "5");
            string[] kept = Listed(output, "POINT  Layer");
            Assert.Equal(4, kept.Length);
            Assert.Contains(kept, p => p.Contains("X=    2.4000  Y=    2.6000  Z=    7.0000"));
            Assert.DoesNotContain(kept, p => p.Contains("X=    1.0000"));
        }

        // k63560n70 leaves the property's area less its islands in the Lisp variable DESCONTO.
        [Fact]
        public void NetAreaLessIslandsGoesToLisp()
        {
            string output = Host("PLINE\n0,0\n100,0\n100,100\n0,100\nC\nPLINE\n10,10\n20,10\n20,20\n10,20\nC\nPLINE\n50,50\n60,50\n60,70\n50,70\nC\nk63560n70\nALL\n\n(setq X DESCONTO)\nQUIT\n");
            Assert.Contains("\n9700\n", output.Replace("\r", ""));
        }

        // Every field, area and sampling command behind the licence check stops at the login, which the stand-in refuses, before any prompt.
        [Fact]
        public void LicensedCommandsStopAtTheLogin()
        {
            string[] licensed = { "K60BND", "GOFDV", "GOGRD", "GOAMO", "GONUM", "GOVER", "GOMEM", "GOLLB", "k60ROA", "GORPT" };
            string output = Host("PLINE\n0,0\n10,0\n10,10\nC\n" + string.Join("\n", licensed) + "\nQUIT\n");
            foreach (string c in licensed)
            {
                string run = output.Substring(output.IndexOf("Command: " + c + "\n"));
                run = run.Substring(0, run.IndexOf("Command:", 5));
                Assert.Contains("Login failed", run);
                Assert.DoesNotContain("Select", run);
            }
        }

        // Child: opens the dialog named in args[0] as a user would (its controls, then the button named in args[1]),
        // then calls the engine with what the command would hand it, and prints the results.
        static int Drive_FieldsDialog(string[] args)
        {
            Form f = null;
            var gf = new GeometryFactory();
            var field = new List<Coordinate> { new Coordinate(0, 0), new Coordinate(100, 0), new Coordinate(100, 50), new Coordinate(0, 50), new Coordinate(0, 0) };
            Action<Form> fill = null;
            Action after = null;
            switch (args[0])
            {
                case "GRID":
                    f = new GRID();
                    fill = d => { Set(d, "nrD", 30); ((ComboBox)d.Controls.Find("cmbOQDES", true)[0]).SelectedIndex = 2; };
                    after = () =>
                    {
                        Console.WriteLine("OQDES " + AGENGINE._gridRet.OQDES);
                        foreach (var c in AGENGINE.AGE_POLYGON_GRID(field, AGENGINE._gridRet.D)) Console.WriteLine("CELL " + Area(c));
                    };
                    break;
                case "SPLIT":
                    SPLIT.ATOT = AGENGINE.AGE_SUM_AREAS(new List<List<Coordinate>> { field })[0];
                    f = new SPLIT();
                    fill = d => { Set(d, "nrArea", 1200); ((CheckBox)d.Controls.Find("chkRoad", true)[0]).Checked = true; Set(d, "nrRoadW", 5); };
                    after = () =>
                    {
                        var r = AGENGINE._splitRet;
                        foreach (var p in AGENGINE.AGE_SUBDIVIDE_FIELD(field, new Coordinate(0, 25), new Coordinate(100, 25), r.AREA, r.HASROAD, r.ROADW))
                            Console.WriteLine("PARCEL " + Area(p) + " " + p.Min(c => c.X).ToString("0.00", CultureInfo.InvariantCulture));
                    };
                    break;
                case "ROADS":
                    f = new ROADS();
                    fill = d => Set(d, "nrWidth", 4);
                    after = () =>
                    {
                        var fields = new List<MultiPolygon> { AGENGINE.AGE_MPOLYGON(new List<List<Coordinate>> { field }) };
                        var (parcels, roads) = AGENGINE.AGE_ROAD(fields, new List<LineString> { AGENGINE.AGE_LINESTRING(new[] { new Coordinate(50, -10), new Coordinate(50, 60) }) }, AGENGINE._roadsRet.RoadWidth);
                        Console.WriteLine("RETURN " + AGENGINE._roadsRet.RETURN);
                        foreach (var p in parcels) Console.WriteLine("PARCEL " + Area(p));
                        foreach (var p in roads) Console.WriteLine("ROAD " + Area(p));
                        var right = new List<Coordinate> { new Coordinate(103, 0), new Coordinate(150, 0), new Coordinate(150, 50), new Coordinate(103, 50) };
                        var far = new List<Coordinate> { new Coordinate(300, 0), new Coordinate(310, 0), new Coordinate(310, 10), new Coordinate(300, 10) };
                        var (merged, untouched) = AGENGINE.AGE_UNION(new[] { field, right, far }.Select(r => AGENGINE.AGE_MPOLYGON(new List<List<Coordinate>> { r })).ToList(), AGENGINE._roadsRet.RoadWidth);
                        foreach (var p in merged) Console.WriteLine("MERGED " + Area(p));
                        foreach (var p in untouched) Console.WriteLine("ALONE " + Area(p));
                    };
                    break;
                case "NUMBERING":
                    NUMBERING.PROXNUM = 7;
                    f = new NUMBERING();
                    fill = d => { Console.WriteLine("SHOWN " + ((NumericUpDown)d.Controls.Find("nrInicial", true)[0]).Value); ((ComboBox)d.Controls.Find("cmbUni", true)[0]).SelectedItem = "m"; };
                    after = () =>
                    {
                        var (center, area) = AGENGINE.AGE_LABEL_AREA(new List<Coordinate> { new Coordinate(0, 0), new Coordinate(10, 0), new Coordinate(10, 2), new Coordinate(2, 2), new Coordinate(2, 10), new Coordinate(0, 10), new Coordinate(0, 0) });
                        Console.WriteLine("RETURN " + AGENGINE._numberingRet.RETURN + " " + AGENGINE._numberingRet.NroInicial + " " + AGENGINE._numberingRet.UniArea);
                        Console.WriteLine("LABEL " + area + " " + gf.CreatePolygon(new[] { new Coordinate(0, 0), new Coordinate(10, 0), new Coordinate(10, 2), new Coordinate(2, 2), new Coordinate(2, 10), new Coordinate(0, 10), new Coordinate(0, 0) }).Contains(gf.CreatePoint(center)));
                    };
                    break;
                case "VERTICES":
                    f = new VERTICES();
                    fill = d => { ((CheckBox)d.Controls.Find("chkAntiH", true)[0]).Checked = false; ((ComboBox)d.Controls.Find("cmbLabelSegs", true)[0]).SelectedIndex = 2; };
                    after = () =>
                    {
                        var r = AGENGINE._verticesRet;
                        var (verts, table, memo) = AGENGINE.AGE_VERTICES_TABLE(field.Take(4).ToList(), new Coordinate(99, 49), r.AntiH ? "H" : "A");
                        Console.WriteLine("RETURN " + r.RETURN + " " + r.LabelSegs);
                        foreach (var row in table) Console.WriteLine("ROW " + string.Join("|", row));
                        if (r.RETURN != 2) return;
                        AGENGINE.AGE_MEMORIAL(table, field.Take(4).ToList(), "MEMORIAL_TEMPLATE.docx");
                        using (var zip = System.IO.Compression.ZipFile.OpenRead("memorial_MEMORIAL.docx"))
                        using (var doc = new StreamReader(zip.GetEntry("word/document.xml").Open()))
                            Console.WriteLine("DOCX " + System.Net.WebUtility.HtmlDecode(System.Text.RegularExpressions.Regex.Replace(doc.ReadToEnd(), "<[^>]+>", "|")));
                    };
                    break;
                case "MEMORIAL":
                    MEMORIAL.ORIGEM = new List<double> { 1000, 2000 };
                    f = new MEMORIAL();
                    fill = d =>
                    {
                        var g = (DataGridView)d.Controls.Find("dgv", true)[0];
                        g.Rows.Add("1", "2", "90", "0", "0", "100");
                        g.Rows.Add("2", "3", "180", "0", "0", "50");
                        g.Rows.Add("3", "4", "270", "0", "0", "100");
                    };
                    after = () =>
                    {
                        var (coords, idx, labels) = AGENGINE.AGE_MEMORIAL_COORDS(AGENGINE._memorialRet.DADOS, AGENGINE._memorialRet.ORIGEM);
                        Console.WriteLine("TEXT " + AGENGINE._memorialRet.DADOS[0][6] + " " + AGENGINE._memorialRet.DADOS[0][7]);
                        foreach (var c in coords) Console.WriteLine("VERTEX " + c.X.ToString("0.00", CultureInfo.InvariantCulture) + "," + c.Y.ToString("0.00", CultureInfo.InvariantCulture));
                    };
                    break;
            }
            f.Shown += (s, e) => { fill(f); ((Button)f.Controls.Find(args[1], true)[0]).PerformClick(); };
            f.ShowDialog();
            after();
            return 0;
        }

        static void Set(Form f, string name, decimal v) => ((NumericUpDown)f.Controls.Find(name, true)[0]).Value = v;

        static string Area(List<Coordinate> ring) => new GeometryFactory().CreatePolygon(ring.ToArray()).Area.ToString("0.00", CultureInfo.InvariantCulture);

        static string Dialog(string name, string button)
        {
            var (code, output) = Child.Run(Child.Exe, "FieldsDialog " + name + " " + button, Child.NewFolder());
            Assert.True(code == 0, output);
            return output;
        }

        // GOGRD: cell size 30 and "both"; the cells cover the 100 x 50 field from its lower-left corner, clipped to it.
        [Fact]
        public void GridDialogGivesCellsClippedToTheField()
        {
            string output = Dialog("GRID", "btnOK");
            Assert.Contains("OQDES 2", output);
            var cells = output.Split('\n').Where(l => l.StartsWith("CELL ")).Select(l => l.Substring(5).Trim()).ToList();
            Assert.Equal(8, cells.Count);
            Assert.Equal(3, cells.Count(c => c == "900.00"));
            Assert.Equal(new[] { "200.00", "300.00" }, cells.Where(c => c != "900.00" && c != "600.00").OrderBy(c => c));
        }

        // GOFDV: parcels of 1200 m2 from the start side, a 5 m road between them, the rest last.
        [Fact]
        public void SplitDialogGivesParcelsOfTheAreaWithRoads()
        {
            string output = Dialog("SPLIT", "btnOK");
            var parcels = output.Split('\n').Where(l => l.StartsWith("PARCEL ")).Select(l => l.Trim()).ToList();
            Assert.Equal(new[] { "PARCEL 1200.00 0.00", "PARCEL 1200.00 29.00", "PARCEL 1200.00 58.00", "PARCEL 650.00 87.00" }, parcels);
        }

        // k60ROA: a 4 m road across the field leaves two parcels and a 200 m2 strip; joining, fields 3 m apart merge
        // (the gap filled) and the far one stays alone.
        [Fact]
        public void RoadsDialogCutsRoadsAndJoinsFields()
        {
            string output = Dialog("ROADS", "btnCreate");
            Assert.Contains("RETURN 1", output);
            Assert.Equal(2, output.Split('\n').Count(l => l.Trim() == "PARCEL 2400.00"));
            Assert.Contains("ROAD 200.00", output);
            Assert.Contains("MERGED 7500.00", output);
            Assert.Contains("ALONE 100.00", output);
        }

        // GONUM: the dialog shows the next free number; the label point lies inside an L-shaped field.
        [Fact]
        public void NumberingDialogStartsAtTheNextNumberAndLabelsInside()
        {
            string output = Dialog("NUMBERING", "btnOK");
            Assert.Contains("SHOWN 7", output);
            Assert.Contains("RETURN 1 7 m", output);
            Assert.Contains("LABEL 36 True", output);
        }

        // GOVER: clockwise from the vertex nearest the pick, each side's distance, azimuth and bearing; the memorial button
        // writes them, and the area and perimeter, into a copy of the template named after the drawing.
        [Fact]
        public void VerticesDialogGivesTheTableAndTheMemorialFromThePickedVertex()
        {
            string memorial = Dialog("VERTICES", "btnMemorial");
            Assert.Contains("RETURN 2 2", memorial);
            Assert.Contains("|MEMORIAL DESCRITIVO|", memorial);
            Assert.Contains("|P1 (E 100.000 N 50.000) - P2 (E 100.000 N 0.000): 180°00'00.00\", 50.00 m|", memorial);
            Assert.Contains("|5000.00 m2 (0.5000 ha), 300.00 m|", memorial);
            string output = Dialog("VERTICES", "btnTable");
            Assert.Contains("RETURN 1 2", output);
            var rows = output.Split('\n').Where(l => l.StartsWith("ROW ")).Select(l => l.Trim()).ToList();
            Assert.Equal("ROW P1|50.00|E 100.000 N 50.000|180°00'00.00\"|S 0°00'00.00\" E", rows[0]);
            Assert.Equal("ROW P2|100.00|E 100.000 N 0.000|270°00'00.00\"|S 90°00'00.00\" W", rows[1]);
            Assert.Equal(4, rows.Count);
        }

        // GOMEM: rows of azimuth and distance typed in the table draw the perimeter from the origin.
        [Fact]
        public void MemorialDialogRowsRebuildThePerimeter()
        {
            string output = Dialog("MEMORIAL", "btnOK");
            Assert.Contains("TEXT Az 90°0'0\" 100 m", output);
            var v = output.Split('\n').Where(l => l.StartsWith("VERTEX ")).Select(l => l.Substring(7).Trim()).ToList();
            Assert.Equal(new[] { "1000.00,2000.00", "1100.00,2000.00", "1100.00,1950.00", "1000.00,1950.00" }, v);
        }

        // Child: a drawing with two field labels (the area_de_talhao block numbering puts on fields: number, area with
        // unit, area), numbered 3 and 8; prints the next number and writes the areas table at the point typed.
        static int Drive_FieldsLabels(string[] args)
        {
            var doc = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.Add("");
            using (var tr = doc.Database.TransactionManager.StartTransaction())
            {
                var bt = (Autodesk.AutoCAD.DatabaseServices.BlockTable)tr.GetObject(doc.Database.BlockTableId, Autodesk.AutoCAD.DatabaseServices.OpenMode.ForWrite);
                var block = new Autodesk.AutoCAD.DatabaseServices.BlockTableRecord { Name = "area_de_talhao" };
                var blockId = bt.Add(block);
                tr.AddNewlyCreatedDBObject(block, true);
                var ms = (Autodesk.AutoCAD.DatabaseServices.BlockTableRecord)tr.GetObject(bt[Autodesk.AutoCAD.DatabaseServices.BlockTableRecord.ModelSpace], Autodesk.AutoCAD.DatabaseServices.OpenMode.ForWrite);
                foreach (var values in new[] { new[] { "08", "1.50 ha", "1.5" }, new[] { "03", "0.25 ha", "0.25" } })
                {
                    var br = new Autodesk.AutoCAD.DatabaseServices.BlockReference(Autodesk.AutoCAD.Geometry.Point3d.Origin, blockId);
                    ms.AppendEntity(br);
                    tr.AddNewlyCreatedDBObject(br, true);
                    foreach (string v in values)
                    {
                        var att = new Autodesk.AutoCAD.DatabaseServices.AttributeReference { TextString = v };
                        br.AttributeCollection.AppendAttribute(att);
                        tr.AddNewlyCreatedDBObject(att, true);
                    }
                }
                tr.Commit();
            }
            var cad = new AUTOCAD();
            Console.WriteLine("NEXT " + cad.proximo_numero_talhao());
            cad.InserirTabelaAreas();
            using (var tr = doc.Database.TransactionManager.StartTransaction())
                foreach (Autodesk.AutoCAD.DatabaseServices.ObjectId id in (Autodesk.AutoCAD.DatabaseServices.BlockTableRecord)tr.GetObject(Autodesk.AutoCAD.DatabaseServices.SymbolUtilityServices.GetBlockModelSpaceId(doc.Database), Autodesk.AutoCAD.DatabaseServices.OpenMode.ForRead))
                    if (tr.GetObject(id, Autodesk.AutoCAD.DatabaseServices.OpenMode.ForRead) is Autodesk.AutoCAD.DatabaseServices.DBText t && !(t is Autodesk.AutoCAD.DatabaseServices.AttributeReference))
                        Console.WriteLine("TEXT " + t.TextString + " " + t.AlignmentPoint.Y.ToString("0.00", CultureInfo.InvariantCulture));
            return 0;
        }

        // GONUM's helpers: the next number follows the highest on the drawing's labels; the table lists the fields in
        // number order from the picked point down, then the total.
        [Fact]
        public void NumberingHelpersReadTheFieldLabels()
        {
            var (code, output) = Child.Run(Child.Exe, "FieldsLabels", Child.NewFolder(), input: "100,100\n");
            Assert.True(code == 0, output);
            Assert.Contains("NEXT 9", output);
            var texts = output.Split('\n').Where(l => l.StartsWith("TEXT ")).Select(l => l.Trim()).ToList();
            Assert.Equal(new[] { "03", "0.25 ha", "08", "1.50 ha", "TOTAL", "1.75 ha" }, texts.Skip(2).Select(t => t.Split(' ')[1] + (t.Split(' ').Length > 3 ? " " + t.Split(' ')[2] : "")));
            Assert.Equal("TEXT 03 91.00", texts[2]);
        }

        // Rules: open or degenerate outlines add no area; sampling step 1 or less keeps all; no grid without a positive
        // cell; islands outside the field take nothing; the length label goes to the picked side.
        [Fact]
        public void DegenerateInputAndSidesFollowTheRules()
        {
            var sq = new List<Coordinate> { new Coordinate(0, 0), new Coordinate(10, 0), new Coordinate(10, 10), new Coordinate(0, 10) };
            Assert.Equal(new[] { 100.0, 0, 100 }, AGENGINE.AGE_SUM_AREAS(new List<List<Coordinate>> { sq, sq.Take(2).ToList() }));
            var pts = Enumerable.Range(0, 5).Select(i => new CoordinateZ(i, 0, i)).ToList();
            Assert.Equal(5, AGENGINE.AGE_POINTS_SAMPLING_BYSTEP(pts, 1).Count);
            Assert.Equal(new double[] { 0, 3 }, AGENGINE.AGE_POINTS_SAMPLING_BYSTEP(pts, 3).Select(p => p.X));
            Assert.Empty(AGENGINE.AGE_POLYGON_GRID(sq, 0));
            Assert.Empty(AGENGINE.AGE_POLYGON_GRID(sq.Take(2), 5));
            var holes = new List<List<Coordinate>> { new List<Coordinate> { new Coordinate(20, 20), new Coordinate(30, 20), new Coordinate(30, 30) }, new List<Coordinate> { new Coordinate(1, 1), new Coordinate(3, 1), new Coordinate(3, 3), new Coordinate(1, 3) } };
            Assert.Equal(96, AGENGINE.AGE_SUBTRACT_ISLANDS(sq, holes).area, 6);
            var line = new List<Coordinate> { new Coordinate(0, 0), new Coordinate(10, 0), new Coordinate(10, 20) };
            var below = AGENGINE.AGE_LABEL_LENGTH(line, new Coordinate(4, -1), 2);
            Assert.Equal((5.0, -2.0, 0.0, 10.0), (below.pos.X, below.pos.Y, below.ang, below.len));
            var left = AGENGINE.AGE_LABEL_LENGTH(line, new Coordinate(8, 12), 2);
            Assert.Equal((8.0, 10.0, 20.0), (left.pos.X, left.pos.Y, left.len));
        }
    }
}
