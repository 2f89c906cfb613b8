using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using NetTopologySuite.Geometries;
using Xunit;
using LLC = System.Collections.Generic.List<System.Collections.Generic.List<NetTopologySuite.Geometries.Coordinate>>;
using LC = System.Collections.Generic.List<NetTopologySuite.Geometries.Coordinate>;

namespace Tests
{
    // 003's guidance lines: commands in the AutoCAD host, dialogs as a user drives them, engine members.
    public class GuidanceLinesTests
    {
        static readonly string Root = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "..", "..", ".."));
        static readonly string AgeDll = Path.Combine(Root, "003_AGE", "bin", "Debug", "AGE.dll");

        // Answers the guidance-line dialog of the given name as a user would: "control=value" sets a number, text, box or choice and
        // "=button" clicks; the numbers it showed are printed. Other forms are printed and closed.
        static void Answer(string[] args)
        {
            var t = new Timer { Interval = 200 };
            t.Tick += (s, e) =>
            {
                foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
                {
                    if (f.GetType().Name != args[0]) { Console.WriteLine("BOX: " + f.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic)?.GetValue(f)); f.Close(); continue; }
                    foreach (var n in f.Controls.OfType<NumericUpDown>()) Console.WriteLine("SHOWN " + n.Name + "=" + n.Value.ToString(CultureInfo.InvariantCulture));
                    foreach (var a in args.Skip(1))
                    {
                        var kv = a.Split('=');
                        if (kv[0] == "") { ((Button)f.Controls.Find(kv[1], false)[0]).PerformClick(); break; }
                        var c = f.Controls.Find(kv[0], false)[0];
                        if (c is NumericUpDown num) num.Value = decimal.Parse(kv[1], CultureInfo.InvariantCulture);
                        else if (c is CheckBox chk) chk.Checked = kv[1] == "1";
                        else if (c is ComboBox cmb) cmb.SelectedIndex = cmb.Items.Cast<string>().ToList().FindIndex(i => i.StartsWith(kv[1]));
                        else c.Text = kv[1];
                    }
                }
            };
            t.Start();
        }

        // Child: the host's command line with the dialog answered (args as Answer's).
        static int Drive_GuidanceHost(string[] args)
        {
            Answer(args);
            return Autodesk.AutoCAD.Host.CommandLine.Main(new[] { "/b", @"c:\teltano\agrocad\temp\intcad.scr" });
        }

        // Child: opens the dialog args[0] of AGE (as the command does), answers it and prints its result holder.
        static int Drive_GuidanceDialog(string[] args)
        {
            var age = Assembly.LoadFrom(AgeDll);
            Answer(args);
            ((Form)Activator.CreateInstance(age.GetType("AGE." + args[0]))).ShowDialog();
            var ret = age.GetType("AGE.AGENGINE").GetField("_" + args[0].ToLowerInvariant() + "Ret").GetValue(null);
            foreach (var fld in ret.GetType().GetFields()) Console.WriteLine("RET " + fld.Name + "=" + Convert.ToString(fld.GetValue(ret), CultureInfo.InvariantCulture));
            return 0;
        }

        static string Host(string input, params string[] dialog)
        {
            string home = Child.NewFolder(), bin = AppDomain.CurrentDomain.BaseDirectory;
            Child.SetupHost(home, "003_AGE");
            var (code, output) = Child.Run(Child.Exe, "GuidanceHost " + string.Join(" ", dialog.DefaultIfEmpty("NONE")), home, input: input);
            Assert.True(code == 0, output);
            return output;
        }

        // The result holder of the dialog, answered in a child with a key store of its own.
        static Dictionary<string, string> Dialog(params string[] args)
        {
            var (code, output) = Child.Run(Child.Exe, "GuidanceDialog " + string.Join(" ", args), Child.NewFolder());
            Assert.True(code == 0, output);
            return Regex.Matches(output, @"RET (\w+)=(.*)").Cast<Match>().ToDictionary(m => m.Groups[1].Value, m => m.Groups[2].Value.Trim());
        }

        static double D(Dictionary<string, string> r, string k) => double.Parse(r[k], CultureInfo.InvariantCulture);

        static object Engine(string member, params object[] args) =>
            Assembly.LoadFrom(AgeDll).GetType("AGE.AGENGINE").GetMethod(member).Invoke(null, args);

        static LC Pts(params double[] xy) => Enumerable.Range(0, xy.Length / 2).Select(i => new Coordinate(xy[2 * i], xy[2 * i + 1])).ToList();

        static string[] Polylines(string output) =>
            output.Substring(output.LastIndexOf("Command: LIST")).Split(new[] { "LWPOLYLINE" }, StringSplitOptions.None).Skip(1).ToArray();

        static double[] Ys(string polyline) =>
            Regex.Matches(polyline, @"Y=\s*(-?[\d.]+)").Cast<Match>().Select(m => double.Parse(m.Groups[1].Value, CultureInfo.InvariantCulture)).ToArray();

        // AGK-OFF (no licence check): the offset goes through the clicked point (5 from the bent base); a click in the
        // field it crosses fills it with furrows 5 apart parallel to it, but the base's own (inside its 3 m cover). Enter
        // with no destination first: no offset, so the crossing selection fails and nothing is drawn.
        [Fact]
        public void OffsetThenFurrowsFillTheFieldAtTheOffsetsSpacing()
        {
            string output = Host("PLINE\n-10,-12\n110,-12\n110,48\n-10,48\nC\nPLINE\n-20,0\n50,2\n120,0\n\n" +
                "AGK-OFF\n50,2\n\nAGK-OFF\n50,2\n50,7\n\n50,20\n\nLIST\nQUIT\n");
            Assert.DoesNotContain("Exception", output);
            var furrows = Polylines(output).Skip(2).ToArray();
            Assert.Equal(11, furrows.Length);
            // The furrows' vertices at the base's bend (x = 50), one spacing apart.
            var mids = furrows.Select(p => Regex.Matches(p, @"X=\s*(-?[\d.]+)\s+Y=\s*(-?[\d.]+)").Cast<Match>()
                .Where(m => Math.Abs(double.Parse(m.Groups[1].Value, CultureInfo.InvariantCulture) - 50) < 0.5)
                .Select(m => double.Parse(m.Groups[2].Value, CultureInfo.InvariantCulture)).Single()).OrderBy(y => y).ToArray();
            Assert.Equal(new[] { -8.0, -3.0, 7.0, 12.0, 17.0, 22.0, 27.0, 32.0, 37.0, 42.0, 47.0 }, mids.Select(y => Math.Round(y)).ToArray());
        }

        // AGK-OCV (no licence check): offsets 3 apart each side of the line, cut to the field: 16 each side of x = 50.
        [Fact]
        public void CoverOffsetsRunEveryThreeMetresAcrossTheField()
        {
            string output = Host("PLINE\n0,0\n100,0\n100,100\n0,100\nC\nPLINE\n50,-10\n50,110\n\nAGK-OCV\n0,0\n\n50,-10\n\nLIST\nQUIT\n");
            var offsets = Polylines(output).Skip(2).ToArray();
            Assert.Equal(32, offsets.Length);
            var xs = offsets.Select(p => Math.Round(double.Parse(Regex.Match(p, @"X=\s*(-?[\d.]+)").Groups[1].Value, CultureInfo.InvariantCulture))).OrderBy(x => x);
            Assert.Equal(Enumerable.Range(-16, 33).Where(k => k != 0).Select(k => 50.0 + 3 * k), xs);
        }

        // GOPIV (no licence check): the dialog starts with the picked radius (100); circular lines every 40 from the
        // central radius 20, and the field outline on the fields layer.
        [Fact]
        public void PivotDrawsConcentricGuidelinesFromThePickedRadius()
        {
            string output = Host("GOPIV\n0,0\n100,0\nLIST\nQUIT\n", "PIVOTLINES", "cmbTipo=C", "nrRCentral=20", "nrEspLin=40", "nrEspVer=5", "chkTemCarr=0", "=btnOk");
            Assert.Contains("SHOWN nrRExterno=100", output);
            var lines = Polylines(output);
            Assert.Equal(4, lines.Length);
            var radii = lines.Select(p => Math.Round(Ys(p).Select(Math.Abs).Max())).ToArray();
            Assert.Equal(new[] { 20.0, 60.0, 100.0, 100.0 }, radii);
        }

        // Every other guidance-line command stops at the login, before asking anything.
        [Fact]
        public void LicensedCommandsStopAtTheLogin()
        {
            string[] commands = { "k60FUR", "GOLIN", "GORDD", "GOHIT", "GOOBT", "GOBRX", "GOTRA", "GOCHK" };
            string output = Host(string.Join("\n", commands) + "\nQUIT\n");
            foreach (var c in commands)
            {
                string run = output.Substring(output.IndexOf("Command: " + c));
                run = run.Substring(0, run.IndexOf("Command:", 5));
                Assert.Contains("Login failed", run);
                Assert.DoesNotContain("Select", run);
                Assert.DoesNotContain("SHOWN", run);
            }
        }

        // k60FUR's dialog, headlands button: 2 passes 4 wide inside a 100 x 60 field, 2 crop rings 1.5 apart, the inner
        // field 8 in and the covered band between.
        [Fact]
        public void HeadlandsRunInsideTheField()
        {
            var r = Dialog("FURROWS", "nrHeadLandsQtdLin=2", "nrFurrowsSpc=4", "chkCropIncluded=1", "nrCropQtdLin=2", "nrCropSpc=1.5", "chkRound=0", "=btnHeadlands");
            Assert.Equal("3", r["RETURN"]);
            var field = Pts(0, 0, 100, 0, 100, 60, 0, 60, 0, 0);
            var (guides, crop, inner, covered) = ((LLC, LLC, LLC, LLC))Engine("AGE_HEADLANDS", new LLC { field }, int.Parse(r["HeadLandsQtdLin"]), D(r, "FurrowsSpc"),
                bool.Parse(r["CropIncluded"]), (double)int.Parse(r["CropQtdLin"]), D(r, "CropSpc"), bool.Parse(r["Round"]));
            Assert.Equal(new[] { 2.0, 6.0 }, guides.Select(g => g.Min(c => c.X)).ToArray());
            Assert.Equal(new[] { 98.0, 94.0 }, guides.Select(g => g.Max(c => c.X)).ToArray());
            Assert.Equal(new[] { 1.5, 3.0 }, crop.Select(g => g.Min(c => c.Y)).ToArray());
            Assert.Equal(8.0, inner.Single().Min(c => c.X));
            var gf = new GeometryFactory();
            Assert.Equal(100 * 60 - 84 * 44, gf.CreatePolygon(covered[0].ToArray()).Area - gf.CreatePolygon(covered[1].ToArray()).Area, 6);
        }

        // k60FUR's crop lines: n lines spc apart to the right of each guideline, cut to the covered outlines if any.
        [Fact]
        public void CropLinesFollowTheGuidesToTheRightAndStayInTheCover()
        {
            var r = Dialog("FURROWS", "nrCropQtdLin=2", "nrCropSpc=1.5", "=btnCropLines");
            Assert.Equal("2", r["RETURN"]);
            var guide = new LLC { Pts(0, 0, 100, 0) };
            var free = (LLC)Engine("AGE_CROP_LINES", guide, new LLC(), int.Parse(r["CropQtdLin"]), D(r, "CropSpc"), false);
            Assert.Equal(new[] { -1.5, -3.0 }, free.Select(l => l[0].Y).ToArray());
            var cut = (LLC)Engine("AGE_CROP_LINES", guide, new LLC { Pts(0, -10, 40, -10, 40, 10, 0, 10) }, 2, 1.5, false);
            Assert.All(cut, l => Assert.Equal(40, l.Max(c => c.X), 6));
        }

        // GOLIN's dialog: the longest edge is offered; guidelines parallel to it every ESP, vertices every DV.
        [Fact]
        public void OptimisedGuidelinesFollowTheChosenEdge()
        {
            // The dialog reads the boundary the command stored; in the child it has none, so the edge list is empty.
            var r = Dialog("OPTIMIZATION", "nrEsp=10", "nrDv=25", "=btnOk");
            Assert.Equal("1", r["RETURN"]);
            var limits = Pts(0, 0, 100, 0, 100, 40, 0, 40, 0, 0);
            var lines = (LLC)Engine("AGE_OPTIMIZE_COVER", limits, 1, D(r, "ESP"));
            Assert.Equal(new[] { 95.0, 85.0, 75.0, 65.0, 55.0, 45.0, 35.0, 25.0, 15.0, 5.0 }, lines.Select(l => l[0].X).ToArray());
            Assert.All(lines, l => Assert.Equal(40, Math.Abs(l[1].Y - l[0].Y), 6));
            var drawn = (LC)Engine("AGE_SUBDIVIDE", lines[0][0], lines[0][1], D(r, "DV"));
            Assert.Equal(3, drawn.Count);
        }

        // GORDD's dialog: each radius typed becomes a closed circle with a vertex every 5 degrees.
        [Fact]
        public void WheelTrackCirclesHaveTheTypedRadii()
        {
            var r = Dialog("PIVOT", "txtRodados=50,120", "=btnOk");
            Assert.Equal("50,120", r["RODADOS"]);
            var circle = (LC)Engine("AGE_CIRCLE", new Coordinate(10, 10), 120.0, 5.0);
            Assert.Equal(73, circle.Count);
            Assert.All(circle, c => Assert.Equal(120, c.Distance(new Coordinate(10, 10)), 6));
            Assert.True(circle[0].Equals2D(circle[72]));
            // Linear pivot lines every 20 across the circle; the road up from the centre cuts the upper five in two.
            var (guides, crop) = ((LLC, LLC))Engine("AGE_PIVOT", "L", new Coordinate(0, 0), 100.0, 0.0, 20.0, 50.0, 0.0, true, 90.0, 10.0, 0);
            Assert.Equal(15, guides.Count);
            Assert.Equal(5, guides.Count(g => g[0].Y < 0));
            Assert.All(guides.Where(g => g[0].Y > 0), g => Assert.True(Math.Abs(g[0].X) >= 5 - 1e-6 || Math.Abs(g[g.Count - 1].X) >= 5 - 1e-6));
            Assert.Single(crop);
        }

        // GOBRX's dialog: an L-shaped outline breaks at its right-angle corner into two pieces, each 5 longer at both
        // ends; at picked points, the outline breaks where the points fall on it.
        [Fact]
        public void HeadlandsBreakAtCornersAndExtend()
        {
            var r = Dialog("BREAXTEND", "nrMinAng=45", "nrMinLen=10", "nrMedExt=5", "=btnAngle");
            Assert.Equal("1", r["RETURN"]);
            var outline = Pts(0, 0, 100, 0, 100, 50, 95, 52);
            var pieces = (LLC)Engine("AGE_EXTEND_HEADLANDS", outline, D(r, "MINANG"), D(r, "MINLEN"), D(r, "MEDEXT"));
            Assert.Equal(2, pieces.Count);
            Assert.Equal(-5, pieces[0][0].X, 6);
            Assert.Equal(-5, pieces[1][0].Y, 6);
            var atPoints = (LLC)Engine("AGE_EXTEND_HEADLANDS_AT_POINTS", Pts(0, 0, 100, 0), Pts(30, 3), 0.0);
            Assert.Equal(new[] { 30.0, 70.0 }, atPoints.Select(l => l[l.Count - 1].X - l[0].X).ToArray());
        }

        // GOTRA: the loops the fence crosses become one path, the outer loop first from where the fence meets it.
        [Fact]
        public void TransitionJoinsTheLoopsTheFenceCrosses()
        {
            var outer = Pts(0, 0, 100, 0, 100, 100, 0, 100, 0, 0);
            var inner = Pts(10, 10, 90, 10, 90, 90, 10, 90, 10, 10);
            var path = ((LLC)Engine("AGE_HEADLAND_TRANSITION", new LLC { inner, outer }, Pts(50, -5, 50, 50))).Single();
            Assert.True(path[0].Equals2D(new Coordinate(50, 0)));
            Assert.Equal(400 + 320 + 10, new GeometryFactory().CreateLineString(path.ToArray()).Length, 6);
        }

        // GOOBT, aeObstacles and GOHIT (no dialog): the path goes round the obstacle 5 clear on the picked side; the towed
        // implement trails the hitch distance behind and cuts the corner.
        [Fact]
        public void ObstacleDetourAndHitchedTrack()
        {
            var (axes, impacts) = ((LLC, LC))Engine("AGE_OBSTACLES_EXTRA", Pts(40, -5, 60, -5, 60, 5, 40, 5, 40, -5), Pts(0, 0, 100, 0), 5.0, new Coordinate(50, 30));
            Assert.Equal(2, impacts.Count);
            Assert.Equal(10, axes.Single().Max(c => c.Y), 6);
            // aeObstacles: interrupted at the obstacle, or (go round) led round it; lines clear of it stay.
            var obstacle = Pts(40, -5, 60, -5, 60, 5, 40, 5, 40, -5);
            var (cut, crop) = ((LLC, LLC))Engine("AGE_OBSTACLES", new LLC { obstacle }, new LLC { Pts(0, 0, 100, 0) }, new LLC { Pts(0, 20, 100, 20) }, 5.0, 1.0, true, false, new Coordinate(0, 0));
            Assert.Equal(new[] { 35.0, 35.0 }, cut.Select(l => new GeometryFactory().CreateLineString(l.ToArray()).Length).Select(l => Math.Round(l)).ToArray());
            Assert.Equal(2, crop.Single().Count);
            var (round, _) = ((LLC, LLC))Engine("AGE_OBSTACLES", new LLC { obstacle }, new LLC { Pts(0, 0, 100, 0) }, new LLC(), 5.0, 1.0, false, true, new Coordinate(50, -30));
            Assert.Equal(-10, round.Single().Min(c => c.Y), 3);
            var track = (LC)Engine("AGE_HINGED_PATH", Pts(0, 0, 100, 0, 100, 100), 10.0, 0.25);
            Assert.All(track.Skip(1), c => Assert.True(c.X <= 100 + 1e-9));
            Assert.True(track.Last().X < 100 && track.Last().Y > 80);
        }

        // The rules: a side follows the pick; degenerate input gives nothing; empty areas are those no probe falls in.
        [Fact]
        public void SidesDegenerateInputAndEmptyAreas()
        {
            var line = new GeometryFactory().CreateLineString(Pts(0, 0, 100, 0).ToArray());
            Assert.Equal(-4, ((LC)Engine("AGK_CVR_SBUFFER", line, new Coordinate(50, -4)))[0].Y, 6);
            Assert.Equal(4, ((LC)Engine("AGK_CVR_SBUFFER", line, new Coordinate(50, 4)))[0].Y, 6);
            Assert.Empty((LC)Engine("AGE_CIRCLE", new Coordinate(0, 0), 0.0, 5.0));
            Assert.Equal(2, ((LC)Engine("AGE_SUBDIVIDE", new Coordinate(0, 0), new Coordinate(10, 0), 0.0)).Count);
            Assert.Empty((LLC)Engine("AGE_OPTIMIZE_COVER", null, 0, 3.0));
            Assert.Empty((LC)Engine("AGE_HINGED_PATH", Pts(0, 0), 10.0, 0.25));
            var areas = new LLC { Pts(0, 0, 10, 0, 10, 10, 0, 10, 0, 0), Pts(20, 0, 30, 0, 30, 10, 20, 10, 20, 0) };
            Assert.Equal(new[] { false, true }, (List<bool>)Engine("AGE_INDEX_EMPTY_COVERED", Pts(5, 5), areas));
        }
    }
}
