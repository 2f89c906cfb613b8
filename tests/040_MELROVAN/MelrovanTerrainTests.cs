using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Globalization;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.Runtime;
using Autodesk.Civil.ApplicationServices;
using Autodesk.Civil.DatabaseServices;
using Xunit;
using CoreApp = Autodesk.AutoCAD.ApplicationServices.Core.Application;

namespace Tests
{
    /// <summary>The command the terrain host tests load: a TIN surface ("TERRENO") of the drawing's points, which it erases.</summary>
    public class MelrovanTerrainTestCommands
    {
        [CommandMethod("TESTTERRAINTIN")]
        public void Tin()
        {
            var db = HostApplicationServices.WorkingDatabase;
            using (var tr = db.TransactionManager.StartTransaction())
            {
                var s = (TinSurface)TinSurface.Create("TERRENO", CivilApplication.ActiveDocument.Styles.SurfaceStyles[0]).GetObject(OpenMode.ForWrite);
                s.AddVertices(ComandosTests.Points(db));
                foreach (ObjectId id in (BlockTableRecord)SymbolUtilityServices.GetBlockModelSpaceId(db).GetObject(OpenMode.ForRead))
                    if (id.GetObject(OpenMode.ForRead) is DBPoint) id.GetObject(OpenMode.ForWrite).Erase();
                tr.Commit();
            }
        }

        static Type Melrovan(string name) => AppDomain.CurrentDomain.GetAssemblies().First(a => a.GetName().Name == "MELROVAN").GetType("MELROVAN." + name);
        static object Control(Form f, string name) => f.GetType().GetField(name).GetValue(f);
        static void Click(Form f, string button) => ((Button)Control(f, button)).PerformClick();
        static string Ask(string what) => CoreApp.DocumentManager.MdiActiveDocument.Editor.GetString(what).StringResult;

        /// <summary>k349340's dialog as a user works it: the analysis (E, S or A), the file, then Save or Restore (S/R).</summary>
        [CommandMethod("TESTTERRAINSAVERESTORE")]
        public void SaveRestore()
        {
            var f = (Form)Activator.CreateInstance(Melrovan("SAVERESTORE"));
            f.Show();
            string kind = Ask("Analysis"), file = Ask("File"), action = Ask("Action");
            ((RadioButton)Control(f, kind == "E" ? "rbElevacoes" : kind == "S" ? "rbDeclividades" : "rbSetas")).Checked = true;
            ((TextBox)Control(f, "txtArquivo")).Text = file;
            Click(f, action == "S" ? "btnSalvar" : "btnRestaurar");
            f.Dispose();
        }

        /// <summary>gamo's modeless dialog, still open: spacing, contour interval, then Generate or Erase (G/E).</summary>
        [CommandMethod("TESTTERRAINSAMPLING")]
        public void Sampling()
        {
            var f = Application.OpenForms.Cast<Form>().Last(o => o.GetType().Name == "SAMPLING");
            string action = Ask("Action");
            if (action == "G")
            {
                ((NumericUpDown)Control(f, "nrAmostragem")).Value = decimal.Parse(Ask("Spacing"), CultureInfo.InvariantCulture);
                ((NumericUpDown)Control(f, "nrCurvas")).Value = decimal.Parse(Ask("Interval"), CultureInfo.InvariantCulture);
            }
            Click(f, action == "G" ? "btnGerar" : "btnApagar");
        }

        /// <summary>The whiskers' dialog: linear or by elevation (L/D), the step, then Polylines with splines kept.</summary>
        [CommandMethod("TESTTERRAINBGDVAR")]
        public void BgdVar()
        {
            var f = (Form)Activator.CreateInstance(Melrovan("BGDVAR"));
            f.Show();
            ((RadioButton)Control(f, Ask("Mode") == "L" ? "rbLinear" : "rbDesnivel")).Checked = true;
            ((NumericUpDown)Control(f, "nrDV")).Value = decimal.Parse(Ask("Step"), CultureInfo.InvariantCulture);
            Click(f, "btnLinhas");
            f.Dispose();
        }

        /// <summary>A surface style named as the user types it, made as in the style manager.</summary>
        [CommandMethod("TESTTERRAINSTYLE")]
        public void Style() => CivilApplication.ActiveDocument.Styles.SurfaceStyles.Add(CoreApp.DocumentManager.MdiActiveDocument.Editor.GetString(new Autodesk.AutoCAD.EditorInput.PromptStringOptions("Style name") { AllowSpaces = true }).StringResult);

        /// <summary>A block (its name typed) inserted at a picked point, as a field's label would be.</summary>
        [CommandMethod("TESTTERRAINBLOCK")]
        public void Block()
        {
            var db = HostApplicationServices.WorkingDatabase;
            string name = Ask("Block name");
            var at = CoreApp.DocumentManager.MdiActiveDocument.Editor.GetPoint("Insertion point").Value;
            using (var tr = db.TransactionManager.StartTransaction())
            {
                var bt = (BlockTable)tr.GetObject(db.BlockTableId, OpenMode.ForWrite);
                ObjectId def = bt.Has(name) ? bt[name] : bt.Add(new BlockTableRecord { Name = name });
                var space = (BlockTableRecord)tr.GetObject(db.CurrentSpaceId, OpenMode.ForWrite);
                var r = new BlockReference(at, def);
                space.AppendEntity(r);
                tr.AddNewlyCreatedDBObject(r, true);
                tr.Commit();
            }
        }

        /// <summary>A layer (its name typed) made current, as the layer manager would.</summary>
        [CommandMethod("TESTTERRAINLAYER")]
        public void Layer()
        {
            var db = HostApplicationServices.WorkingDatabase;
            using (var tr = db.TransactionManager.StartTransaction())
            {
                var lt = (LayerTable)tr.GetObject(db.LayerTableId, OpenMode.ForWrite);
                var l = new LayerTableRecord { Name = Ask("Layer name") };
                db.Clayer = lt.Add(l);
                tr.AddNewlyCreatedDBObject(l, true);
                tr.Commit();
            }
        }

        /// <summary>A Lisp symbol's value as the Lisp side gets it (a list's items one after another).</summary>
        [CommandMethod("TESTTERRAINLISP")]
        public void Lisp()
        {
            object v = CoreApp.DocumentManager.MdiActiveDocument.GetLispSymbol(Ask("Symbol"));
            Console.WriteLine("LISP " + (v is TypedValue[] list ? string.Join(" ", list.Select(t => t.Value)) : v));
        }

        /// <summary>Each entity's extended data: its type and the values, '|' between them.</summary>
        [CommandMethod("TESTTERRAINXDATA")]
        public void XData()
        {
            var db = HostApplicationServices.WorkingDatabase;
            using (db.TransactionManager.StartTransaction())
                foreach (ObjectId id in (BlockTableRecord)db.CurrentSpaceId.GetObject(OpenMode.ForRead))
                {
                    var x = id.GetObject(OpenMode.ForRead).XData;
                    if (x != null) Console.WriteLine("XDATA " + id.GetObject(OpenMode.ForRead).GetType().Name + " " + string.Join("|", x.AsArray().Select(v => v.Value)));
                }
        }

        /// <summary>xtr's modeless dialog, still open: the objects ticked (B border, M major, N minor contours), then Extract.</summary>
        [CommandMethod("TESTTERRAINXTR")]
        public void Xtr()
        {
            var f = Application.OpenForms.Cast<Form>().Last(o => o.GetType().Name == "XTRACTCONTOURS");
            string what = Ask("Objects");
            foreach (var (box, letter) in new[] { ("chkBorder", "B"), ("chkMajor", "M"), ("chkMinor", "N") })
                ((CheckBox)Hidden(f, box)).Checked = what.Contains(letter);
            ((Button)Hidden(f, "btnExtract")).PerformClick();
        }
        static object Hidden(Form f, string name) => f.GetType().GetField(name, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(f);

        /// <summary>k7137 behind its access code: the runoff lines of the polylines selected (earlier ones kept).</summary>
        [CommandMethod("TESTTERRAINRUNOFF")]
        public void Runoff() => Melrovan("Form1").GetMethod("Classifica_Enxurrada").Invoke(null, new object[] { CoreApp.DocumentManager.MdiActiveDocument.Editor.GetSelection().Value, false });

        /// <summary>The erase of the runoff lines recorded so far, as the runoff does before it draws again.</summary>
        [CommandMethod("TESTTERRAINRUNOFFERASE")]
        public void RunoffErase() => Melrovan("Form1").GetMethod("ApagaEnxurrada").Invoke(null, null);

        /// <summary>The runoff lines of the polylines selected, the earlier ones erased first.</summary>
        [CommandMethod("TESTTERRAINRUNOFFAGAIN")]
        public void RunoffAgain() => Melrovan("Form1").GetMethod("Classifica_Enxurrada").Invoke(null, new object[] { CoreApp.DocumentManager.MdiActiveDocument.Editor.GetSelection().Value, true });

        /// <summary>Each surface: name, vertices, lowest and highest elevation and its analysis ranges' count.</summary>
        [CommandMethod("TESTTERRAINSURFACES")]
        public void Surfaces()
        {
            using (HostApplicationServices.WorkingDatabase.TransactionManager.StartTransaction())
            foreach (ObjectId id in CivilApplication.ActiveDocument.GetSurfaceIds())
            {
                var s = (TinSurface)id.GetObject(OpenMode.ForRead);
                var z = s.Vertices.Cast<TinSurfaceVertex>().Select(v => v.Location.Z).DefaultIfEmpty().ToList();
                Console.WriteLine(FormattableString.Invariant($"SURFACE {s.Name} {s.Vertices.Count} {z.Min():0.00} {z.Max():0.00} E{s.Analysis.GetElevationData().Length} S{s.Analysis.GetSlopeData().Length}"));
            }
        }
    }

    // MELROVAN's terrain, Civil 3D surfaces and hydrology.
    public class MelrovanTerrainTests
    {
        static string Bin => AppDomain.CurrentDomain.BaseDirectory;

        /// <summary>The host with AGE and MELROVAN loaded (intcad.scr after the setup step) in a folder of its own, fed
        /// <paramref name="lines"/>; returns the folder and the output.</summary>
        internal static (string home, string output) Host(IEnumerable<string> lines, Action<string> prepare = null)
        {
            string home = Child.NewFolder();
            Child.SetupHost(home, "003_AGE", "040_MELROVAN");
            Directory.CreateDirectory(Path.Combine(home, "c:", "teltano", "agrocad", "data"));
            prepare?.Invoke(home);
            File.WriteAllText(Path.Combine(home, "input.txt"), string.Join("\n", lines.Concat(new[] { "QUIT", "" })));
            var (code, output) = Child.Run(Child.Exe, "MelrovanHost input.txt", home);
            Assert.True(code == 0, output);
            return (home, output.Replace("\r", ""));
        }

        /// <summary>A bowl: z = (x-50)²/100 + (y-50)²/100 on a 0..100 grid 10 apart (its low point at 50,50).</summary>
        internal static IEnumerable<string> Bowl() =>
            from x in Enumerable.Range(0, 11) from y in Enumerable.Range(0, 11)
            select FormattableString.Invariant($"POINT {x * 10},{y * 10},{((x * 10 - 50) * (x * 10 - 50) + (y * 10 - 50) * (y * 10 - 50)) / 100.0}");

        static string Run(string output, string command) { int i = output.IndexOf("Command: " + command + "\n"); return output.Substring(i, output.IndexOf("Command:", i + 9) - i); }

        // gamo: the grid of the picked surface over its extent (its dialog: spacing 20, contours every 1) is the surface
        // SAMPLING, 6 x 6 points at the surface's elevations (the lowest, 2, at 40,40: the grid misses the low point 50,50); the dialog's Erase removes it again.
        [Fact]
        public void GamoSamplesTheSurfaceOnAGridAndErasesIt()
        {
            var (_, output) = Host(Bowl().Concat(new[] { "NETLOAD " + Path.Combine(Bin, "Tests.exe"), "TESTTERRAINTIN", "gamo",
                "TESTTERRAINSAMPLING", "G", "20", "1", "TESTTERRAINSURFACES", "TESTTERRAINSAMPLING", "E", "TESTTERRAINSURFACES" }));
            var surfaces = Regex.Matches(output, "SURFACE .*").Cast<Match>().Select(m => m.Value).ToList();
            Assert.Equal(new[] { "SURFACE TERRENO 121 0.00 50.00 E0 S0", "SURFACE SAMPLING 36 2.00 50.00 E0 S0", "SURFACE TERRENO 121 0.00 50.00 E0 S0" }, surfaces);
            Assert.DoesNotContain("Exception", output);
        }

        static string Data(string home, string file) => Path.Combine(home, "c:", "teltano", "agrocad", "data", file);
        static IEnumerable<string> OnBowl(params string[] lines) => Bowl().Concat(new[] { "NETLOAD " + Path.Combine(Bin, "Tests.exe"), "TESTTERRAINTIN" }).Concat(lines);

        // k349340's dialog: elevation ranges restored from a legend file (.TXT: two header lines, "upper,R,G,B" rows, the last
        // row open-ended) and saved back as "min;max;R;G;B" lines; slopes restored from such a file and saved; saving with
        // no ranges set says so and writes nothing.
        [Fact]
        public void SaveRestoreDialogRestoresAndSavesTheSurfaceRanges()
        {
            var (home, output) = Host(OnBowl("TESTTERRAINSAVERESTORE", "A", @"c:\teltano\agrocad\data\setas.txt", "S",
                "TESTTERRAINSAVERESTORE", "E", @"c:\teltano\agrocad\data\legenda.TXT", "R",
                "TESTTERRAINSAVERESTORE", "S", @"c:\teltano\agrocad\data\decl.txt", "R", "TESTTERRAINSURFACES",
                "TESTTERRAINSAVERESTORE", "E", @"c:\teltano\agrocad\data\ele.txt", "S", "TESTTERRAINSAVERESTORE", "S", @"c:\teltano\agrocad\data\decl2.txt", "S"),
                h =>
                {
                    File.WriteAllLines(Data(h, "legenda.TXT"), new[] { "LEGENDA", "COTA,R,G,B", "10,255,0,0", "20,0,255,0", "x,0,0,255" });
                    File.WriteAllLines(Data(h, "decl.txt"), new[] { "0;5;0;255;0", "5;45;255;0;0" });
                });
            Assert.Contains("É preciso configurar o mapa temático antes de salvar", output);
            Assert.False(File.Exists(Data(home, "setas.txt")));
            Assert.Contains("SURFACE TERRENO 121 0.00 50.00 E3 S2", output);
            string[] ele = File.ReadAllLines(Data(home, "ele.txt"));
            Assert.Equal(3, ele.Length);
            Assert.EndsWith(";10.0000;255;0;0", ele[0]);
            Assert.Equal("10.0000;20.0000;0;255;0", ele[1]);
            Assert.StartsWith("20.0000;", ele[2]);
            Assert.Equal(new[] { "0.0000;5.0000;0;255;0", "5.0000;45.0000;255;0;0" }, File.ReadAllLines(Data(home, "decl2.txt")));
        }

        // lag on an egg crate (z = cos(pi x / 20) + cos(pi y / 20) every 20 from 0 to 440): 121 watersheds, one for each low
        // point (40 apart from 20,20; together the whole surface, 193600), each draining far from the edge: its outline, a
        // pond and a hatch there, and its line in watersheds.txt (colour, area); the colours run 1 to 101, then from 1 again.
        [Fact]
        public void LagFindsThePondOfEachWatershedAndWritesThem()
        {
            var crate = from x in Enumerable.Range(0, 23) from y in Enumerable.Range(0, 23)
                        select FormattableString.Invariant($"POINT {x * 20},{y * 20},{(x % 2 == 0 ? 1 : -1) + (y % 2 == 0 ? 1 : -1)}");
            var (home, output) = Host(crate.Concat(new[] { "NETLOAD " + Path.Combine(Bin, "Tests.exe"), "TESTTERRAINTIN", "lag", "LIST" }));
            var sheds = File.ReadAllLines(Data(home, "watersheds.txt")).Select(l => l.Split(',')).ToList();
            Assert.Equal(Enumerable.Range(0, 121).Select(i => (i % 101 + 1).ToString()), sheds.Select(l => l[0]));
            Assert.Equal(193600, sheds.Sum(l => double.Parse(l[1], CultureInfo.InvariantCulture)), 6);
            string list = output.Substring(output.LastIndexOf("Command: LIST"));
            Assert.Contains("area   1600.0000", list);
            Assert.Contains("HATCH", list);
            Assert.Contains("Command: (LEGENDA_WSHEDS)", output);
        }

        // k49194: kriging inside the picked polyline adds its 1000 random points to the picked surface, none outside it.
        [Fact]
        public void K49194KrigesTheSurfaceInsideThePolyline()
        {
            var (_, output) = Host(OnBowl("PLINE 20,20 80,20 80,80 20,80 C", "k49194", "50,50", "25,20", "TESTTERRAINSURFACES"));
            Assert.Contains("SURFACE TERRENO 1121 0.00 50.00 E0 S0", output);
        }

        // k613845 (DV 10, radius 1) along a line across the bowl (ends at 20.25), picked where a vertex of the surface lies
        // under it (its filter takes polylines only): a circle of radius 1 each time the ground has fallen or risen 10 since
        // the last one, three in all, then the Lisp side's (geometria_virgula).
        [Fact]
        public void K613845MarksEachDropOfTheGroundAlongTheLine()
        {
            var (_, output) = Host(OnBowl("(setq DV \"10\")", "(setq R \"1\")", "PLINE 5,50 95,50", "", "k613845", "50,50", "", "LIST"));
            var circles = Regex.Matches(output.Substring(output.LastIndexOf("Command: LIST")), @"center point, X=\s*([\d.]+)\s+Y=\s*50.0000[\s\S]*?radius  1.0000");
            Assert.Equal(new[] { "17.9000", "45.3000", "82.2000" }, circles.Cast<Match>().Select(m => m.Groups[1].Value));
            Assert.Contains("Command: (geometria_virgula)", output);
        }

        // The whiskers' dialog, linear every 20 along a line across the bowl (x 5..95): a downhill spline (10 m segments) at
        // x 25, 65 and 85; none at 45, 5 from the low point, where no point 10 away lies lower.
        [Fact]
        public void BgdVarDrawsAWhiskerEveryStepAlongTheLine()
        {
            var (_, output) = Host(OnBowl("PLINE 5,50 95,50", "", "TESTTERRAINBGDVAR", "L", "20", "L", "", "LIST"));
            Assert.Equal(3, Regex.Matches(output.Substring(output.LastIndexOf("Command: LIST")), "SPLINE").Count);
            Assert.DoesNotContain("Exception", output);
        }

        /// <summary>The entities the last LIST printed: type, colour ("" by layer) and their points "x,y" (4 decimals).</summary>
        static List<(string type, string color, string[] points)> Listed(string output) =>
            Regex.Split(output.Substring(output.LastIndexOf("Command: LIST")), @"\n(?= +[A-Z0-9]+  Layer:)").Skip(1).Select(b => (
                Regex.Match(b, @"^ +(\w+)").Groups[1].Value, Regex.Match(b, @"Color: (\S+)").Groups[1].Value,
                Regex.Matches(b, @"at point,?\s+X=\s*(\S+)\s+Y=\s*(\S+)").Cast<Match>().Select(m => m.Groups[1].Value + "," + m.Groups[2].Value).ToArray())).ToList();
        static double[] XY(string p) => p.Split(',').Select(v => double.Parse(v, CultureInfo.InvariantCulture)).ToArray();
        static double Length(string[] line) { var a = XY(line[0]); var b = XY(line[1]); return Math.Round(Math.Sqrt((a[0] - b[0]) * (a[0] - b[0]) + (a[1] - b[1]) * (a[1] - b[1])), 3); }

        // k912510 and k7424 krige their station files (y;x;value) inside the picked polyline into a new surface of the
        // style they name: without that style the lookup fails and no surface is made; made as a user would, the map is
        // the 5 stations and 1000 random points between their lowest and highest value. AgkSmKgg adds the asked 200
        // kriged points inside the first surface's border; dreno extracts the bowl's one watershed, all of it (40 vertices).
        [Fact]
        public void KrigedMapsSmoothingAndDrainageOnTheSurface()
        {
            var stations = new[] { "10;10;1200", "90;10;1400", "50;50;1300", "10;90;1250", "90;90;1500" };
            var (_, output) = Host(OnBowl("PLINE 15,15 85,15 85,85 15,85 C", "k912510", "42,15", "TESTTERRAINSURFACES",
                "TESTTERRAINSTYLE", "PLUVIO", "k912510", "42,15", "TESTTERRAINSTYLE", "TAXAS VARIÁVEIS", "k7424", "42,15",
                "AgkSmKgg", "200", "dreno", "50,50", "42,15", "TESTTERRAINSURFACES", "LIST"), h =>
                {
                    string data = Path.Combine(h, "C:", "teltano", "agrocad", "data"); // the name the commands write
                    Directory.CreateDirectory(data);
                    File.WriteAllLines(Path.Combine(data, "PLU_STATIONS.txt"), stations);
                    File.WriteAllLines(Path.Combine(data, "TXV_STATIONS.txt"), stations);
                });
            var surfaces = Regex.Matches(output, "(?m)^SURFACE .*").Cast<Match>().Select(m => m.Value).ToList();
            Assert.Equal(new[] { "SURFACE TERRENO 121 0.00 50.00 E0 S0", "SURFACE TERRENO 321 0.00 50.00 E0 S0",
                "SURFACE Pluviosity Map 1005 1200.00 1500.00 E0 S0", "SURFACE VARIABLE RATES MAP 1005 1200.00 1500.00 E0 S0" }, surfaces);
            var shed = Listed(output).Single(e => e.type == "POLYLINE");
            Assert.Equal(40, shed.points.Length);
            Assert.Contains("0.0000,0.0000", shed.points);
            Assert.Contains("100.0000,100.0000", shed.points);
            Assert.DoesNotContain("Exception", output);
        }

        // Downhill lines on the bowl. k6355105 (10 long, every 10, slope 20 %): along an open line two at each of its six
        // stations, around a closed field only those ending outside it. k615742614: the nearest (red) and farthest (green)
        // 3D gaps between two lines. bgd (10, 30 %): the two directions falling 3 in 10; vir2 hands the same pair to Lisp,
        // and says so when there is only one (50 %); dira (10, 40 %): every direction the ground falls 40 % at the point.
        [Fact]
        public void SlopeLinesAlongPolylinesAndFromPoints()
        {
            var (_, output) = Host(OnBowl("PLINE 20,30 80,30", "", "PLINE 60,60 90,60 90,90 60,90 C",
                "k6355105", "W", "19,29", "81,31", "W", "59,59", "91,91", "", "10", "10", "20",
                "PLINE 10,5 90,5", "", "PLINE 10,10 90,12", "", "k615742614", "W", "5,4", "95,13", "",
                "bgd", "10", "30", "50,20", "*Cancel*", "vir2", "10", "30", "50,20", "TESTTERRAINLISP", "DADOSVIRGULA",
                "vir2", "10", "50", "50,20", "dira", "10", "40", "45,22", "*Cancel*", "LIST"));
            var lines = Listed(output).Where(e => e.type == "LWPOLYLINE").Skip(2).ToList();
            var along = lines.Take(24).ToList();
            Assert.All(along, l => Assert.Equal(10, Length(l.points)));
            Assert.Equal(new[] { 20, 20, 30, 30, 40, 40, 50, 50, 60, 60, 70, 70 }, along.Take(12).Select(l => XY(l.points[0])[0]).Select(x => (int)x));
            Assert.All(along.Skip(12), l => Assert.True(XY(l.points[1]).Any(v => v < 60 || v > 90)));
            Assert.Contains("Maior Distancia (VERDE): 9.22 Menor Distancia (VERMELHA): 6.68", output);
            Assert.Equal(new[] { ("255,0,0", "10.5000,5.0000"), ("0,255,0", "89.5000,5.0000") }, lines.Skip(26).Take(2).Select(l => (l.color, l.points[0])));
            Assert.Equal(new[] { "50.0000,20.0000 56.7688,27.3610", "50.0000,20.0000 43.2184,27.3491" }, lines.Skip(28).Take(2).Select(l => string.Join(" ", l.points)));
            Assert.Matches(@"LISP +\(56\.7687\d*,27\.3609\d*\) \(43\.2184\d*,27\.3491\d*\)", output);
            Assert.Contains("Clique o ponto:  50,20\n\nNenhuma direção com essa declividade no ponto.", output);
            var fan = lines.Skip(30).ToList();
            Assert.Equal(29, fan.Count);
            Assert.All(fan, l => Assert.Equal(("45.0000,22.0000", 10.0), (l.points[0], Length(l.points))));
            Assert.DoesNotContain("Exception", output);
        }

        // K3135 hands the elevation at a point to Lisp (TEMP); MPS lifts the points on the surface to it; SWA finds the
        // bowl's one watershed, a depression it marks LAGOA. kr39x6474 tags the field label inside the field with the area
        // and slope from Lisp (AGKTERRAIN "12.50#3.00"), not the one outside. k6145535 colours TEMP polylines by how many
        // cross the middle of their first segment (two: green, the one crossed not again; alone: cyan). xtr, all ticked:
        // the border and contours every 1 (rings up to 25, four arcs each above it, where the square cuts them).
        [Fact]
        public void SurfaceQueriesFieldTagsAndContours()
        {
            var (_, output) = Host(OnBowl("K3135", "30,40", "(setq A TEMP)", "POINT 25,25,0", "POINT 200,200,0", "MPS", "ALL", "", "SWA",
                "(setq DECMED_AREA 12.5)", "(setq DECMED_SLOPE 3)", "PLINE 20,20 80,20 80,80 20,80 C",
                "TESTTERRAINBLOCK", "AREA_DE_TALHAO", "50,50", "TESTTERRAINBLOCK", "AREA_DE_TALHAO", "150,150", "kr39x6474", "ALL", "", "TESTTERRAINXDATA",
                "TESTTERRAINLAYER", "TEMP", "PLINE 0,0 10,0", "", "PLINE 5,-5 5,5", "", "PLINE 20,0 30,0", "", "k6145535", "ALL", "",
                "xtr", "TESTTERRAINXTR", "BMN", "LIST"));
            Assert.Contains("Command: (setq A TEMP)\n5\n", output);
            Assert.Contains("Number of watershed regions: 1\nData item AreaId: 1 \nDescription: LAGOA\nType: Depression", output);
            Assert.Equal(new[] { "XDATA BlockReference AGKTERRAIN|12.50#3.00" }, Regex.Matches(output, "XDATA .*").Cast<Match>().Select(m => m.Value));
            string list = output.Substring(output.LastIndexOf("Command: LIST"));
            Assert.Contains("at point, X=   25.0000  Y=   25.0000  Z=   13.0000", list);
            Assert.Contains("at point, X=  200.0000  Y=  200.0000  Z=    0.0000", list);
            var all = Listed(output);
            Assert.Equal(new[] { "3", "", "4" }, all.Where(e => e.type == "LWPOLYLINE").Skip(1).Take(3).Select(e => e.color));
            var levels = Regex.Matches(list, @"LWPOLYLINE[^\n]*\n(?:(?! +at point)[^\n]*\n)*? +at point +X=[^Z]*Z=\s*([\d.]+)").Cast<Match>()
                .Select(m => double.Parse(m.Groups[1].Value, CultureInfo.InvariantCulture)).Where(z => z > 0).GroupBy(z => z).OrderBy(g => g.Key).ToList();
            Assert.Equal(Enumerable.Range(1, 49).Select(z => (double)z), levels.Select(g => g.Key));
            Assert.All(levels, g => Assert.Equal(g.Key <= 25 ? 1 : 4, g.Count()));
            Assert.Single(all, e => e.type == "POLYLINE");
            Assert.DoesNotContain("Exception", output);
        }

        // k7137 stops at its access code: a wrong one, and nothing is asked or drawn. Behind it, the runoff of the polylines
        // (layer TEMP): segments ending at one point in one direction weigh, from the longest down, as many as share each
        // part (two of 10 and one of 4 ending at 50,0: 2, green, and 3, yellow); a segment alone weighs 1 (blue), the last
        // in sort order (ending at 10,5) too; the heaviest on top.
        [Fact]
        public void K7137StopsAtTheAccessCodeAndBehindItWeighsTheRunoff()
        {
            var (_, output) = Host(new[] { "PLINE 0,0 100,0", "", "k7137", "errado", "LIST",
                "PLINE 40,0 50,0", "", "PLINE 40,0 50,0", "", "PLINE 46,0 50,0", "", "PLINE 0,5 10,5", "",
                "NETLOAD " + Path.Combine(Bin, "Tests.exe"), "TESTTERRAINLAYER", "TEMP", "TESTTERRAINRUNOFF", "ALL", "", "LIST" });
            Assert.DoesNotContain("Select objects", Run(output, "k7137"));
            Assert.Single(Regex.Matches(Run(output, "LIST"), "LWPOLYLINE"));
            var runoff = Regex.Matches(output.Substring(output.LastIndexOf("Command: LIST")), @"Layer: ""TEMP""[^L]*Color: (\d+)[^L]*length +(\S+)");
            Assert.Equal(new[] { "5 100.0000", "5 10.0000", "3 10.0000", "2 4.0000" }, runoff.Cast<Match>().Select(m => m.Groups[1].Value + " " + m.Groups[2].Value));
        }

        // The runoff first run with no layer TEMP draws nothing; run again once TEMP is made, its lines are erased with
        // the earlier ones recorded, which were never drawn.
        [Fact]
        public void RunoffLinesAreErasedAfterARunThatDrewNone()
        {
            var (_, output) = Host(new[] { "PLINE 40,0 50,0", "", "PLINE 46,0 50,0", "", "NETLOAD " + Path.Combine(Bin, "Tests.exe"),
                "TESTTERRAINRUNOFF", "ALL", "", "TESTTERRAINLAYER", "TEMP", "TESTTERRAINRUNOFF", "ALL", "", "TESTTERRAINRUNOFFERASE", "LIST" });
            Assert.Equal(2, Regex.Matches(output.Substring(output.LastIndexOf("Command: LIST")), "LWPOLYLINE").Count);
        }

        // Run again over all the polylines, the runoff's earlier lines among them: those are erased first and not counted,
        // and the runoff is drawn anew (10 long, weight 1, blue; 4 long, weight 2, green).
        [Fact]
        public void RunoffRunAgainErasesItsEarlierLinesAndLeavesThemOutOfTheCount()
        {
            var (_, output) = Host(new[] { "PLINE 40,0 50,0", "", "PLINE 46,0 50,0", "", "NETLOAD " + Path.Combine(Bin, "Tests.exe"),
                "TESTTERRAINLAYER", "TEMP", "TESTTERRAINRUNOFF", "ALL", "", "TESTTERRAINRUNOFFAGAIN", "ALL", "", "LIST" });
            var runoff = Regex.Matches(output.Substring(output.LastIndexOf("Command: LIST")), @"Layer: ""TEMP""[^L]*Color: (\d+)[^L]*length +(\S+)");
            Assert.Equal(new[] { "5 10.0000", "3 4.0000" }, runoff.Cast<Match>().Select(m => m.Groups[1].Value + " " + m.Groups[2].Value));
            Assert.DoesNotContain("Exception", output);
        }
    }
}
