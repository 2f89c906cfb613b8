using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using NetTopologySuite.Geometries;
using Xunit;

namespace Tests
{
    // 003's curve editing: the commands without a licence check run in the host on a drawing made by the
    // run; those behind it stop at the login. Behind that check, each purpose group's dialog is driven as a user would
    // and the engine members get the values it gives back, as the command hands them on.
    public class CurveEditingTests
    {
        static readonly string Root = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "..", "..", ".."));
        static readonly string AgeDll = Path.Combine(Root, "003_AGE", "bin", "Debug", "AGE.dll");
        static readonly Assembly Age = Assembly.LoadFrom(AgeDll);

        static string Host(string input) =>
            (string)typeof(AGETests).GetMethod("Host", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, new object[] { input, "AGEHost" });

        static T Engine<T>(string name, params object[] args) => (T)Age.GetType("AGE.AGENGINE").GetMethod(name).Invoke(null, args);

        static List<Coordinate> Line(params double[] xy) => Enumerable.Range(0, xy.Length / 2).Select(i => new Coordinate(xy[2 * i], xy[2 * i + 1])).ToList();

        static string[] Vertices(string entity) => entity.Split('\n').Where(l => l.Contains("at point")).Select(l => l.Trim()).ToArray();

        // Child: opens the dialog args[1] of AGE.dll (args[0]), sets its controls (name=value; a radio button by its
        // name alone), presses the button named last and prints the result holder's fields as NAME=value.
        static int Drive_CurveDialog(string[] args)
        {
            var age = Assembly.LoadFrom(args[0]);
            var form = (Form)Activator.CreateInstance(age.GetType("AGE." + args[1]));
            form.Shown += (s, e) =>
            {
                foreach (string set in args.Skip(2).Take(args.Length - 3))
                {
                    var kv = set.Split('=');
                    var c = form.Controls.Find(kv[0], true)[0];
                    if (c is NumericUpDown n) n.Value = decimal.Parse(kv[1], CultureInfo.InvariantCulture);
                    else if (c is RadioButton r) r.Checked = true;
                    else ((CheckBox)c).Checked = kv[1] == "1";
                }
                ((Button)form.Controls.Find(args.Last(), true)[0]).PerformClick();
            };
            form.ShowDialog();
            object ret = age.GetType("AGE.AGENGINE").GetField("_" + args[1].ToLowerInvariant() + "Ret").GetValue(null);
            foreach (var f in ret.GetType().GetFields()) Console.WriteLine(f.Name + "=" + Convert.ToString(f.GetValue(ret), CultureInfo.InvariantCulture));
            return 0;
        }

        internal static Dictionary<string, string> Dialog(string name, params string[] steps)
        {
            var (code, output) = Child.Run(Child.Exe, "CurveDialog \"" + AgeDll + "\" " + name + " " + string.Join(" ", steps), Child.NewFolder());
            Assert.True(code == 0, output);
            return output.Split('\n').Where(l => l.Contains("=")).ToDictionary(l => l.Substring(0, l.IndexOf('=')), l => l.Substring(l.IndexOf('=') + 1).Trim());
        }

        static double D(Dictionary<string, string> ret, string field) => double.Parse(ret[field], CultureInfo.InvariantCulture);

        // SUAVE draws, on layer 0, a spline through the picked polyline's vertices: 10 points a vertex, the ends kept,
        // the middle vertex (10,10) on the curve's symmetric crest.
        [Fact]
        public void SuaveDrawsASplineThroughTheVertices()
        {
            string output = Host("PLINE\n0,0\n10,10\n20,0\n\nSUAVE\nALL\n\nLIST\nQUIT\n");
            string[] v = Vertices(output.Split(new[] { "LWPOLYLINE" }, StringSplitOptions.None)[2]);
            Assert.Equal(30, v.Length);
            Assert.Equal("at point  X=    0.0000  Y=    0.0000  Z=    0.0000", v[0]);
            Assert.Equal("at point  X=   20.0000  Y=    0.0000  Z=    0.0000", v[29]);
            Assert.Contains("X=    9.6552  Y=    9.9824", v[14]);
            Assert.Contains("X=   10.3448  Y=    9.9824", v[15]);
        }

        // TPAD marks the point 5 along each polyline, and none for 100, beyond its end; TDAP shows how far along it the
        // picked point's foot lies.
        [Fact]
        public void PointAtDistanceAndDistanceAtPoint()
        {
            string output = Host("PLINE\n0,0\n10,10\n20,0\n\nTPAD\nALL\n\n5\nTPAD\nALL\n\n100\nTDAP\nALL\n\n10,0\nLIST\nQUIT\n");
            string[] points = output.Split(new[] { "POINT  Layer" }, StringSplitOptions.None);
            Assert.Equal(2, points.Length);
            Assert.Contains("X=    3.5355  Y=    3.5355", points[1]);
            Assert.Contains("BOX: \n7.07", output.Replace("\r", ""));
        }

        // AGK-SMP marks 60 points evenly along the line and draws a spline through them; pad marks the point 76.243
        // along it.
        [Fact]
        public void SamplingAndPointAtFixedDistance()
        {
            string output = Host("PLINE\n0,20\n100,20\n\nAGK-SMP\nL\n\npad\nL\n\nLIST\nQUIT\n");
            string[] points = output.Split(new[] { "POINT  Layer" }, StringSplitOptions.None).Skip(1).ToArray();
            Assert.Equal(61, points.Length);
            Assert.Contains("X=    1.6949  Y=   20.0000", points[1]);
            Assert.Contains("X=  100.0000  Y=   20.0000", points[59]);
            Assert.Contains("X=   76.2430  Y=   20.0000", points[60]);
            string spline = output.Split(new[] { "LWPOLYLINE" }, StringSplitOptions.None)[2];
            Assert.Contains("length  100.0000", spline);
        }

        // Every curve-editing command behind the licence check stops there: no dialog, no selection.
        [Fact]
        public void LicensedCurveCommandsStopAtTheLogin()
        {
            string[] commands = { "GOSMO", "GOBEZ", "GOSMP", "NRV", "GOALI", "GOP2D", "GOHME" };
            string output = Host("PLINE\n0,0\n10,0\n\n" + string.Join("\n", commands) + "\nQUIT\n");
            string after = output.Substring(output.IndexOf("Command: GOSMO"));
            foreach (string c in commands) Assert.Contains("Command: " + c + "\nBOX: Login\nLogin failed", after.Replace("\r", ""));
            Assert.DoesNotContain("Select objects", after);
        }

        // GOSMO: the dialog's values round the corner of an L (included angle 90, above the 60 asked) by a curve that
        // starts 6 (0.6/2 of 20) before it, never passes through it, and keeps its vertices 0.2 to 2 apart.
        [Fact]
        public void SmoothingRoundsTheCornerWithTheDialogsSpacing()
        {
            var ret = Dialog("SMOOTHING", "nrSpaceSamples=0.5", "nrMinSpace=0.2", "nrMaxSpace=2", "nrIncludedAng=60", "btnSmooth");
            Assert.Equal("1", ret["RETURN"]);
            var curves = Engine<List<List<Coordinate>>>("AGE_SMOOTH_CURVE", Line(0, 0, 20, 0, 20, 20), D(ret, "SpaceSamples"), D(ret, "MinSpace"),
                D(ret, "MaxSpace"), D(ret, "IncludedAng"), 0.6, new List<List<Coordinate>>(), 0);
            var c = Assert.Single(curves);
            Assert.True(c[0].Equals2D(new Coordinate(0, 0)) && c.Last().Equals2D(new Coordinate(20, 20)));
            Assert.Contains(c, p => p.Equals2D(new Coordinate(14, 0), 1e-9));
            Assert.True(c.Min(p => p.Distance(new Coordinate(20, 0))) > 2);
            for (int i = 1; i < c.Count; i++) Assert.InRange(c[i - 1].Distance(c[i]), 0.2, 2.000001);
        }

        // GOBEZ "b": the Bézier goes through every knot, and turns only slightly at an inner knot where the polyline
        // turns by 90 degrees; with control spacing on, its vertices are about the asked 1 apart.
        [Fact]
        public void BezierPassesThroughTheKnotsSmoothly()
        {
            var ret = Dialog("BEZIER", "rb_b", "nrBezier=0.3", "chkControlSpc=1", "nrVtxSpc=1", "btnOK");
            Assert.Equal("b", ret["OPERATION"]);
            var knots = Line(0, 0, 10, 10, 20, 0, 30, 10);
            var c = Engine<List<Coordinate>>("AGE_BEZIER_CURVE", knots, D(ret, "BEZIER"), bool.Parse(ret["CONTROLSPC"]), D(ret, "VTXSPC"));
            foreach (var k in knots) Assert.Contains(c, p => p.Equals2D(k, 1e-9));
            int i = c.FindIndex(p => p.Equals2D(knots[1], 1e-9));
            Assert.True(NetTopologySuite.Algorithm.AngleUtility.AngleBetween(c[i - 1], c[i], c[i + 1]) > 0.85 * Math.PI);
            Assert.InRange(c[i].Distance(c[i + 1]), 0.5, 1.5);
        }

        // GOSMP: with the dialog's tolerance of 0.5, wiggles of 0.2 go and a 5 high bump stays; originals kept.
        [Fact]
        public void SimplifyDropsWigglesUnderTheTolerance()
        {
            var ret = Dialog("SIMPLIFY", "nrTol=0.5", "chkKeep=1", "btnOK");
            Assert.Equal(("1", "True"), (ret["RETURN"], ret["KEEP"]));
            var c = Engine<List<Coordinate>>("AGE_SIMPLIFY_CURVE", Line(0, 0, 5, 0.2, 10, 0, 15, -0.2, 20, 0, 25, 5, 30, 0), D(ret, "TOL"));
            Assert.Equal(Line(0, 0, 20, 0, 25, 5, 30, 0), c);
        }

        // GOALI: the dialog's 10 degree step turns a quarter arc into 9 chords whose ends lie on the circle, from its
        // start angle to its end angle.
        [Fact]
        public void ArcBecomesChordsAtTheDialogsStep()
        {
            var ret = Dialog("ARC2SEG", "nrAngDec=10", "btnOK");
            double theta = D(ret, "ANGDEC") / 180.0 * Math.PI;
            var c = Engine<List<Coordinate>>("AGE_ARC2SEGS", Arc(0, Math.PI / 2, true), theta, 0.5);
            Assert.Equal(10, c.Count);
            Assert.All(c, p => Assert.Equal(10, p.Distance(new Coordinate(0, 0)), 9));
            Assert.True(c[0].Equals2D(new Coordinate(10, 0), 1e-9) && c[9].Equals2D(new Coordinate(0, 10), 1e-9));
        }

        static object Arc(double from, double to, bool ccw)
        {
            var g = Activator.CreateInstance(Age.GetType("AGE.AGE_GEOMETRY"));
            foreach (var (f, v) in new (string, object)[] { ("TIPO", "A"), ("CENTRO", new Coordinate(0, 0)), ("RAIO", 10.0), ("ANGINI", from), ("ANGFIN", to), ("CCW", ccw) })
                g.GetType().GetField(f).SetValue(g, v);
            return g;
        }

        // GOHME spacing control: collinear vertices go first, then no vertex is more than the dialog's 3 from the next.
        [Fact]
        public void SpacingControlKeepsTheDialogsLimits()
        {
            var ret = Dialog("SPACING", "nrSpacingMin=1", "nrSpacingMax=3", "btnSpacing");
            Assert.Equal("1", ret["RETURN"]);
            var min = Engine<List<Coordinate>>("AGE_MINIMIZE_VERTICES", Line(0, 0, 1, 0, 1, 0, 2, 0, 10, 0, 10, 2));
            Assert.Equal(Line(0, 0, 10, 0, 10, 2), min);
            var c = Engine<List<Coordinate>>("AGE_CONTROL_SPACES", min, D(ret, "SpacingMin"), D(ret, "SpacingMax"));
            Assert.Equal(Line(0, 0, 2.5, 0, 5, 0, 7.5, 0, 10, 0, 10, 2), c);
        }

        // The dialogs' other buttons: GOSMO's analyse (2) and clear (3), GOSMP's tolerance pick (2), GOHME's report (4);
        // the last button of each cancels (0).
        [Fact]
        public void DialogButtonsGiveTheirOperation()
        {
            Assert.Equal("2", Dialog("SMOOTHING", "btnAnalyse")["RETURN"]);
            Assert.Equal("3", Dialog("SMOOTHING", "btnClear")["RETURN"]);
            Assert.Equal("2", Dialog("SIMPLIFY", "btnTol")["RETURN"]);
            Assert.Equal("4", Dialog("SPACING", "btnReport")["RETURN"]);
            Assert.Equal("0", Dialog("BEZIER", "btnCancel")["RETURN"]);
        }

        // Distances along a line: a point beyond either end is (0,0), which TPAD skips; a point off the line counts
        // at its foot.
        [Fact]
        public void DistanceRules()
        {
            var l = Line(0, 0, 10, 0, 10, 10);
            Assert.True(Engine<Coordinate>("AGE_POINTATDIST", l, 21.0).Equals2D(new Coordinate(0, 0)));
            Assert.True(Engine<Coordinate>("AGE_POINTATDIST", l, -1.0).Equals2D(new Coordinate(0, 0)));
            Assert.True(Engine<Coordinate>("AGE_POINTATDIST", l, 15.0).Equals2D(new Coordinate(10, 5)));
            Assert.Equal(13, Engine<double>("AGE_DISTATPOINT", l, new Coordinate(12, 3)), 9);
        }

        // Reductions: NRV's target count drops the vertex that changes the shape least, never below the two ends;
        // densifying splits each segment into equal pieces no longer than asked.
        [Fact]
        public void ReductionAndDensifyRules()
        {
            var notch = Line(0, 0, 5, 0, 5.1, 0.1, 5.2, 0, 10, 0, 10, 10);
            Assert.Equal(Line(0, 0, 5, 0, 5.2, 0, 10, 0, 10, 10), Engine<List<Coordinate>>("AGE_SIMPLIFY_TONUM", notch, 5));
            Assert.Equal(Line(0, 0, 10, 10), Engine<List<Coordinate>>("AGE_SIMPLIFY_TONUM", notch, 1));
            Assert.Equal(Line(0, 0, 2.5, 0, 5, 0, 7.5, 0, 10, 0), Engine<List<Coordinate>>("AGE_DENSIFY_CURVE", Line(0, 0, 10, 0), 3.0));
        }

        // Smoothing leaves a corner sharper than the included angle asked, and one outside the regions given, as it
        // is; a line of fewer than three vertices gives nothing.
        [Fact]
        public void SmoothingRules()
        {
            var zig = Line(0, 0, 20, 0, 0, 5);
            Assert.Contains(new Coordinate(20, 0), Engine<List<List<Coordinate>>>("AGE_SMOOTH_CURVE", zig, 1.0, 0.0, 5.0, 60.0, 0.6, new List<List<Coordinate>>(), 0)[0]);
            var l = Line(0, 0, 20, 0, 20, 20);
            var away = new List<List<Coordinate>> { Line(100, 100, 110, 100, 110, 110, 100, 110, 100, 100) };
            Assert.Contains(new Coordinate(20, 0), Engine<List<List<Coordinate>>>("AGE_SMOOTH_CURVE", l, 1.0, 0.0, 5.0, 60.0, 0.6, away, 0)[0]);
            Assert.Empty(Engine<List<List<Coordinate>>>("AGE_SMOOTH_CURVE", Line(0, 0, 20, 0), 1.0, 0.0, 5.0, 60.0, 0.6, away, 0));
        }

        // Arcs run counter-clockwise from start to end angle, or clockwise when not CCW; a circle closes in equal chords.
        [Fact]
        public void ArcDirectionAndCircleRules()
        {
            var cw = Engine<List<Coordinate>>("AGE_ARC2SEGS", Arc(0, Math.PI / 2, false), Math.PI / 4, 0.5);
            Assert.Equal(7, cw.Count);
            Assert.True(cw[2].Equals2D(new Coordinate(0, -10), 1e-9));
            var circle = Engine<List<Coordinate>>("AGE_CIRC2SEGS", Arc(0, 0, true), Math.PI / 2, 0.5);
            Assert.Equal(4, circle.Count);
            Assert.True(circle[1].Equals2D(new Coordinate(0, 10), 1e-9));
        }
    }
}
