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
    /// <summary>The command the B3 host tests load: a TIN surface ("TERRENO") of the drawing's points, which it erases.</summary>
    public class MelrovanB3TestCommands
    {
        [CommandMethod("TESTB3TIN")]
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
        [CommandMethod("TESTB3SAVERESTORE")]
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
        [CommandMethod("TESTB3SAMPLING")]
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
        [CommandMethod("TESTB3BGDVAR")]
        public void BgdVar()
        {
            var f = (Form)Activator.CreateInstance(Melrovan("BGDVAR"));
            f.Show();
            ((RadioButton)Control(f, Ask("Mode") == "L" ? "rbLinear" : "rbDesnivel")).Checked = true;
            ((NumericUpDown)Control(f, "nrDV")).Value = decimal.Parse(Ask("Step"), CultureInfo.InvariantCulture);
            Click(f, "btnLinhas");
            f.Dispose();
        }

        /// <summary>Each surface: name, vertices, lowest and highest elevation and its analysis ranges' count.</summary>
        [CommandMethod("TESTB3SURFACES")]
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

    // Batch B3 of MELROVAN: terrain, Civil 3D surfaces and hydrology.
    public class MelrovanB3Tests
    {
        static string Bin => AppDomain.CurrentDomain.BaseDirectory;

        /// <summary>The host with AGE and MELROVAN loaded (intcad.scr after the setup step) in a folder of its own, fed
        /// <paramref name="lines"/>; returns the folder and the output.</summary>
        internal static (string home, string output) Host(IEnumerable<string> lines, Action<string> prepare = null)
        {
            string home = Child.NewFolder();
            string root = Path.GetFullPath(Path.Combine(Bin, "..", "..", ".."));
            string builds = string.Join(" ", new[] { "003_AGE", "040_MELROVAN" }.Select(p => "\"" + Path.Combine(root, p, "bin", "Debug") + "\""));
            var (setup, installed) = Child.Run(Path.Combine(Bin, "acad.exe"), "/setup \"" + Path.Combine(root, "015_IntCAD", "intcad.scr") + "\" " + builds, home);
            Assert.True(setup == 0, installed);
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
            var (_, output) = Host(Bowl().Concat(new[] { "NETLOAD " + Path.Combine(Bin, "Tests.exe"), "TESTB3TIN", "gamo",
                "TESTB3SAMPLING", "G", "20", "1", "TESTB3SURFACES", "TESTB3SAMPLING", "E", "TESTB3SURFACES" }));
            var surfaces = Regex.Matches(output, "SURFACE .*").Cast<Match>().Select(m => m.Value).ToList();
            Assert.Equal(new[] { "SURFACE TERRENO 121 0.00 50.00 E0 S0", "SURFACE SAMPLING 36 2.00 50.00 E0 S0", "SURFACE TERRENO 121 0.00 50.00 E0 S0" }, surfaces);
            Assert.DoesNotContain("Exception", output);
        }

        static string Data(string home, string file) => Path.Combine(home, "c:", "teltano", "agrocad", "data", file);
        static IEnumerable<string> OnBowl(params string[] lines) => Bowl().Concat(new[] { "NETLOAD " + Path.Combine(Bin, "Tests.exe"), "TESTB3TIN" }).Concat(lines);

        // k349340's dialog: elevation ranges restored from a legend file (.TXT: two header lines, "upper,R,G,B" rows, the last
        // row open-ended) and saved back as "min;max;R;G;B" lines; slopes restored from such a file and saved; saving with
        // no ranges set says so and writes nothing.
        [Fact]
        public void SaveRestoreDialogRestoresAndSavesTheSurfaceRanges()
        {
            var (home, output) = Host(OnBowl("TESTB3SAVERESTORE", "A", @"c:\teltano\agrocad\data\setas.txt", "S",
                "TESTB3SAVERESTORE", "E", @"c:\teltano\agrocad\data\legenda.TXT", "R",
                "TESTB3SAVERESTORE", "S", @"c:\teltano\agrocad\data\decl.txt", "R", "TESTB3SURFACES",
                "TESTB3SAVERESTORE", "E", @"c:\teltano\agrocad\data\ele.txt", "S", "TESTB3SAVERESTORE", "S", @"c:\teltano\agrocad\data\decl2.txt", "S"),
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

        // lag on a bowl: one watershed (the whole surface, 10000) drains to the low point far from the edge: its outline, a
        // pond of radius sqrt(10000 / 20 / pi) there and a hatch, and its line in watersheds.txt (colour 1, the area).
        [Fact]
        public void LagFindsThePondOfEachWatershedAndWritesThem()
        {
            var (home, output) = Host(OnBowl("lag", "LIST"));
            Assert.Equal(new[] { "1,10000.00" }, File.ReadAllLines(Data(home, "watersheds.txt")));
            string list = output.Substring(output.LastIndexOf("Command: LIST"));
            Assert.Contains("area   10000.0000", list);
            Assert.Contains("HATCH", list);
            Assert.Contains("Command: (LEGENDA_WSHEDS)", output);
        }

        // k49194: kriging inside the picked polyline adds its 1000 random points to the picked surface, none outside it.
        [Fact]
        public void K49194KrigesTheSurfaceInsideThePolyline()
        {
            var (_, output) = Host(OnBowl("PLINE 20,20 80,20 80,80 20,80 C", "k49194", "50,50", "25,20", "TESTB3SURFACES"));
            Assert.Contains("SURFACE TERRENO 1121 0.00 50.00 E0 S0", output);
        }

        // k613845 (DV 10, radius 1) along a line across the bowl (ends at 20.25): a circle of radius 1 each time the ground
        // has fallen or risen 10 since the last one, three in all, then the Lisp side's (geometria_virgula).
        [Fact]
        public void K613845MarksEachDropOfTheGroundAlongTheLine()
        {
            var (_, output) = Host(OnBowl("(setq DV \"10\")", "(setq R \"1\")", "PLINE 5,50 95,50", "", "k613845", "33,50", "", "LIST"));
            var circles = Regex.Matches(output.Substring(output.LastIndexOf("Command: LIST")), @"center point, X=\s*([\d.]+)\s+Y=\s*50.0000[\s\S]*?radius  1.0000");
            Assert.Equal(new[] { "17.9000", "45.3000", "82.2000" }, circles.Cast<Match>().Select(m => m.Groups[1].Value));
            Assert.Contains("Command: (geometria_virgula)", output);
        }

        // The whiskers' dialog, linear every 20 along a line across the bowl (x 5..95): a downhill spline (10 m segments) at
        // x 25, 65 and 85; none at 45, 5 from the low point, where no point 10 away lies lower.
        [Fact]
        public void BgdVarDrawsAWhiskerEveryStepAlongTheLine()
        {
            var (_, output) = Host(OnBowl("PLINE 5,50 95,50", "", "TESTB3BGDVAR", "L", "20", "L", "", "LIST"));
            Assert.Equal(3, Regex.Matches(output.Substring(output.LastIndexOf("Command: LIST")), "SPLINE").Count);
            Assert.DoesNotContain("Exception", output);
        }

        // k7137 stops at its access code: a wrong one, and nothing is asked or drawn.
        [Fact]
        public void K7137StopsAtTheAccessCode()
        {
            var (_, output) = Host(new[] { "PLINE 0,0 100,0", "", "k7137", "errado", "LIST" });
            Assert.DoesNotContain("Select objects", Run(output, "k7137"));
            Assert.Single(Regex.Matches(output, "LWPOLYLINE"));
        }
    }
}
