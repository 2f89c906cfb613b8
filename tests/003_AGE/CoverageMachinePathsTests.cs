using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using AGE;
using NetTopologySuite.Geometries;
using Xunit;
using LC = System.Collections.Generic.List<NetTopologySuite.Geometries.Coordinate>;
using LLC = System.Collections.Generic.List<System.Collections.Generic.List<NetTopologySuite.Geometries.Coordinate>>;

namespace Tests
{
    // 003's coverage, as-applied data and machine paths: VSO, the one command without a licence check, runs
    // in the host on a drawing made by the run; the others stop at the login. Behind that check each purpose group's
    // dialog is driven as a user would, and the engine members get what the command hands them.
    public class CoverageMachinePathsTests
    {
        static readonly string AgeDll = Path.Combine(Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "..", "..", "..")), "003_AGE", "bin", "Debug", "AGE.dll");

        static LC Line(params double[] xy) => Enumerable.Range(0, xy.Length / 2).Select(i => new Coordinate(xy[2 * i], xy[2 * i + 1])).ToList();

        static double Area(LC ring) => new GeometryFactory().CreatePolygon(ring.ToArray()).Area;

        // Child: opens the dialog args[0] of AGE (CVG2PTS with a shapefile's type and fields preset, as GOCVP does), sets
        // its controls (name=value; a radio button by its name alone; a list by its item's index), presses the button
        // named last and prints the result holder's fields as NAME=value.
        static int Drive_CoverageDialog(string[] args)
        {
            var age = Assembly.LoadFrom(AgeDll);
            if (args[0] == "CVG2PTS")
            {
                CVG2PTS.TIPOGEOM = "Polygon";
                CVG2PTS.LNOMTIP = new List<List<string>> { new List<string> { "NAME", "Character" }, new List<string> { "RATE", "Numeric" } };
            }
            var form = (Form)Activator.CreateInstance(age.GetType("AGE." + args[0]));
            form.Shown += (s, e) =>
            {
                foreach (var n in form.Controls.OfType<NumericUpDown>()) Console.WriteLine("SHOWN " + n.Name + "=" + n.Value.ToString(CultureInfo.InvariantCulture));
                foreach (string set in args.Skip(1).Take(args.Length - 2))
                {
                    var kv = set.Split('=');
                    var c = form.Controls.Find(kv[0], true)[0];
                    if (c is NumericUpDown n) n.Value = decimal.Parse(kv[1], CultureInfo.InvariantCulture);
                    else if (c is RadioButton r) r.Checked = true;
                    else if (c is ComboBox cmb) cmb.SelectedIndex = int.Parse(kv[1]);
                    else ((CheckBox)c).Checked = kv[1] == "1";
                }
                foreach (var n in form.Controls.OfType<NumericUpDown>()) Console.WriteLine("NOW " + n.Name + "=" + n.Value.ToString(CultureInfo.InvariantCulture));
                ((Button)form.Controls.Find(args.Last(), true)[0]).PerformClick();
            };
            form.ShowDialog();
            object ret = age.GetType("AGE.AGENGINE").GetField("_" + args[0].ToLowerInvariant() + "Ret").GetValue(null);
            foreach (var f in ret.GetType().GetFields()) Console.WriteLine(f.Name + "=" + Convert.ToString(f.GetValue(ret), CultureInfo.InvariantCulture));
            return 0;
        }

        static Dictionary<string, string> Dialog(params string[] steps)
        {
            var (code, output) = Child.Run(Child.Exe, "CoverageDialog " + string.Join(" ", steps), Child.NewFolder());
            Assert.True(code == 0, output);
            return output.Split('\n').Where(l => l.Contains("=")).GroupBy(l => l.Substring(0, l.IndexOf('='))).ToDictionary(g => g.Key, g => g.Last().Substring(g.Last().IndexOf('=') + 1).Trim());
        }

        static double D(Dictionary<string, string> ret, string field) => double.Parse(ret[field], CultureInfo.InvariantCulture);

        // VSO erases an outline that lies inside another one of its layer (80 % by AGE_CHECK) and keeps the first met and
        // one of another layer; with nothing erased it says so.
        [Fact]
        public void OverlappedOutlinesAreErased()
        {
            string output = AGETests.Host("PLINE\n0,0\n100,0\n100,100\n0,100\nC\nPLINE\n10,10\n20,10\n20,20\n10,20\nC\nPLINE\n50,50\n150,50\n150,150\n50,150\nC\nVSO\nALL\n\nLIST\nQUIT\n");
            string listed = output.Substring(output.LastIndexOf("Command: LIST"));
            Assert.DoesNotContain("area   100.0000", listed);
            Assert.Equal(2, listed.Split(new[] { "area   10000.0000" }, StringSplitOptions.None).Length - 1);
            output = AGETests.Host("PLINE\n0,0\n100,0\n100,100\n0,100\nC\nPLINE\n200,0\n210,0\n210,10\n200,10\nC\nVSO\nALL\n\nQUIT\n");
            Assert.Contains("BOX: \nNenhum talhão totalmente sobreposto foi identificado.", output.Replace("\r", ""));
        }

        // Every coverage command behind the licence check stops there: no dialog, no selection.
        [Fact]
        public void LicensedCoverageCommandsStopAtTheLogin()
        {
            string[] commands = { "GOCOB", "GOSOB", "GOCVP", "GOCVL", "GOANI", "GOTRK", "ZCOR", "GOREF", "k60DEL", "GOTUR" };
            string output = AGETests.Host("PLINE\n0,0\n10,0\n10,10\nC\n" + string.Join("\n", commands) + "\nQUIT\n");
            string after = output.Substring(output.IndexOf("Command: GOCOB")).Replace("\r", "");
            foreach (string c in commands) Assert.Contains("Command: " + c + "\nBOX: Login\nLogin failed", after);
            Assert.DoesNotContain("Select objects", after);
        }

        // GOCOB (no dialog): two coverage layers give where both covered, only the first, neither (the hole they leave
        // inside their joint outline) and only the second, each as shells with its area.
        [Fact]
        public void CoverageLayersAreCompared()
        {
            List<DotSpatial.Topology.Coordinate> Ds(LC l) => l.Select(c => new DotSpatial.Topology.Coordinate(c.X, c.Y)).ToList();
            var first = new List<List<DotSpatial.Topology.Coordinate>> { Ds(Line(0, 0, 10, 0, 10, 30, 0, 30, 0, 0)), Ds(Line(10, 20, 30, 20, 30, 30, 10, 30, 10, 20)) };
            var second = new List<List<DotSpatial.Topology.Coordinate>> { Ds(Line(5, 0, 30, 0, 30, 10, 5, 10, 5, 0)), Ds(Line(20, 10, 30, 10, 30, 20, 20, 20, 20, 10)) };
            var (both, aBoth, only1, a1, none, aNone, only2, a2) = AGENGINE.AGE_COVEREDAREA(first, second, null);
            Assert.Equal((50.0, 450.0, 100.0, 300.0), (aBoth, a1, aNone, a2));
            Assert.Equal(100, Area(none.Single()));
            Assert.True(NetTopologySuite.Algorithm.Orientation.IsCCW(both.Single().ToArray()));
            Assert.Equal(450, only1.Sum(r => Area(r)), 6);
        }

        // GOSOB: the dialog's OK goes on; of three strips, two overlap on 50 m² and all cover 250 m².
        [Fact]
        public void OverlapOfApplicationStrips()
        {
            Assert.Equal("1", Dialog("SOBREP", "btnOK")["RETURN"]);
            Assert.Equal("0", Dialog("SOBREP", "btnCancel")["RETURN"]);
            var (overlaps, total, overlapped) = AGENGINE.AGE_OVERLAP_APP(new LLC { Line(0, 0, 10, 0, 10, 10, 0, 10, 0, 0), Line(5, 0, 15, 0, 15, 10, 5, 10, 5, 0), Line(20, 0, 30, 0, 30, 10, 20, 10, 20, 0) });
            Assert.Equal((250.0, 50.0), (total, overlapped));
            Assert.Equal(50, Area(overlaps.Single()));
        }

        // GOCVP: a polygon shapefile read as the command reads it (type, fields, vertices, values, centroids); the dialog
        // lists its fields after "---", so the third item picks field 1 (RATE), and centroids only is offered for polygons.
        [Fact]
        public void CoverageShapefileBecomesPoints()
        {
            var ret = Dialog("CVG2PTS", "cmbField=2", "chkCtrOnly=1", "btnOK");
            Assert.Equal(("1", "1", "True"), (ret["RETURN"], ret["NRFIELD"], ret["CTRONLY"]));
            string shp = Path.Combine(Child.NewFolder(), "cover.shp");
            var gf = new GeometryFactory();
            var features = new[] { (Line(0, 0, 10, 0, 10, 10, 0, 10, 0, 0), "a", 1.5), (Line(20, 0, 30, 0, 30, 20, 20, 20, 20, 0), "b", 2.5) }
                .Select(f => (NetTopologySuite.Features.IFeature)new NetTopologySuite.Features.Feature(gf.CreatePolygon(f.Item1.ToArray()), new NetTopologySuite.Features.AttributesTable { { "NAME", f.Item2 }, { "RATE", f.Item3 } }));
            NetTopologySuite.IO.Esri.Shapefile.WriteAllFeatures(features, shp);
            var (type, fields, points, atts, centres) = AGENGINE.AGE_LOAD_SHP(shp);
            Assert.Equal("Polygon", type);
            Assert.Equal(new[] { "NAME", "RATE" }, fields.Select(f => f[0]));
            Assert.Equal(2.5, Convert.ToDouble(atts[1][int.Parse(ret["NRFIELD"])], CultureInfo.InvariantCulture));
            Assert.Equal(5, points[0].Count);
            Assert.True(centres[1].Equals2D(new Coordinate(25, 10), 1e-9));
            Assert.Equal("NULL", AGENGINE.AGE_LOAD_SHP(Path.Combine(Path.GetDirectoryName(shp), "none.shp")).TYPE);
        }

        // GOCVL: the dialog's second choice (METODO 1) follows a bent coverage strip through its cross-sections' middles;
        // the first (0) is a straight line along the strip's middle.
        [Fact]
        public void CoverageAxesFollowTheStrips()
        {
            var ret = Dialog("CVG2LIN", "rbCentre", "btnOK");
            Assert.Equal(("1", "1"), (ret["RETURN"], ret["METODO"]));
            var centre = Line(0, 0, 50, 0, 100, 10);
            var strip = new GeometryFactory().CreateLineString(centre.ToArray()).Buffer(2, new NetTopologySuite.Operation.Buffer.BufferParameters { EndCapStyle = NetTopologySuite.Operation.Buffer.EndCapStyle.Flat });
            var axis = AGENGINE.AGE_CVG2AXS(new LLC { strip.Coordinates.ToList() }, int.Parse(ret["METODO"])).Single();
            var path = new GeometryFactory().CreateLineString(centre.ToArray());
            Assert.True(axis.Count > 10);
            Assert.All(axis, c => Assert.True(path.Distance(new GeometryFactory().CreatePoint(c)) < 0.5, c.ToString()));
            var straight = AGENGINE.AGE_CVG2AXS(new LLC { Line(0, 0, 100, 0, 100, 10, 0, 10) }, 0).Single();
            Assert.Equal(Line(0, 5, 100, 5), straight);
        }

        // GOANI: with the dialog's 10 m width and 10 m step, two 100 m passes make 20 frames, corners back left, front
        // left, front right, back right; of the 3000 m² area the passes cover 2000, and the uncovered band is the gap.
        [Fact]
        public void AnimationFramesAndGaps()
        {
            var ret = Dialog("ANIMATION", "cmbVehicle=0", "nrWidth=10", "nrStep=10", "chkGaps=1", "btnOK");
            Assert.Equal(("1", "---", "True"), (ret["RETURN"], ret["VEHICLE"], ret["GAPS"]));
            var (swaths, sectors, pos) = AGENGINE.AGE_ANIMATION(new LLC { Line(0, 5, 100, 5), Line(100, 15, 0, 15) }, Line(0, 0, 100, 0, 100, 30, 0, 30), D(ret, "STEP"), D(ret, "WIDTH"), true, true);
            Assert.Equal(20, swaths.Count);
            Assert.Equal(Line(0, 10, 10, 10, 10, 0, 0, 0), swaths[0]);
            Assert.Equal(Line(100, 10, 90, 10, 90, 20, 100, 20), swaths[10]);
            Assert.Equal(2000, pos, 6);
            Assert.Equal(1000, Area(sectors.Single().Concat(new[] { sectors[0][0] }).ToList()), 6);
        }

        // GOTRK/ZCOR (a typed width, no dialog): the strip around a track has the width asked and square ends.
        [Fact]
        public void ColourTrackIsAStripOfTheWidth()
        {
            var strip = AGENGINE.AGE_COLOR_TRACK(Line(0, 0, 100, 0), 2);
            Assert.Equal(200, Area(strip.Concat(new[] { strip[0] }).ToList()), 6);
            Assert.Contains(new Coordinate(0, 1), strip);
            Assert.Contains(new Coordinate(100, -1), strip);
            Assert.Empty(AGENGINE.AGE_COLOR_TRACK(Line(0, 0, 100, 0), 0));
        }

        // GOREF: the dialog turns 10 m of width and 1 ha a tank into a range of 1000 m; with 10 % kept, stops come at
        // most 900 m apart, at the last corridor crossing within reach, or at the reach's end without one.
        [Fact]
        public void RefuelPointsAlongTheWorkPath()
        {
            var ret = Dialog("REFUEL", "nrLRG=10", "nrARE=1", "nrPCTMIN=10", "chkCRU=1", "btnOK");
            Assert.Equal(("1", "1000", "True"), (ret["RETURN"], ret["CMP"], ret["CRU"]));
            var fields = new LLC { Line(0, 0, 1000, 0), Line(1000, 10, 0, 10) };
            var stops = AGENGINE.AGE_REFUELPTS(fields, new LLC { Line(500, -5, 500, 15), Line(700, -5, 700, 15) }, D(ret, "CMP"), D(ret, "PCTMIN"));
            Assert.Equal(Line(700, 0, 500, 10), stops);
            Assert.Equal(Line(900, 0, 210, 10), AGENGINE.AGE_REFUELPTS(fields, new LLC(), D(ret, "CMP"), D(ret, "PCTMIN")));
            Assert.Empty(AGENGINE.AGE_REFUELPTS(fields, new LLC(), 3000, 10));
        }

        // k60DEL: the picked covered outline is the smallest that holds the pick; a route inside it (its edge included)
        // goes, one that leaves it stays; no outline holds nothing.
        [Fact]
        public void CoveredOutlineAndTheRoutesInsideIt()
        {
            var outlines = new LLC { Line(0, 0, 100, 0, 100, 100, 0, 100, 0, 0), Line(10, 10, 50, 10, 50, 50, 10, 50, 10, 10), Line(200, 0, 210, 0, 210, 10) };
            var (idx, picked) = AGENGINE.AGE_SELECT_COVERED(outlines, new Coordinate(20, 20));
            Assert.Equal(1, idx);
            Assert.True(AGENGINE.AGE_COVERED_CONTAINS(picked, Line(10, 20, 50, 20)));
            Assert.False(AGENGINE.AGE_COVERED_CONTAINS(picked, Line(20, 20, 60, 20)));
            Assert.Equal(2, AGENGINE.AGE_SELECT_COVERED(outlines, new Coordinate(205, 2)).idx);
            var (none, empty) = AGENGINE.AGE_SELECT_COVERED(outlines, new Coordinate(500, 500));
            Assert.Equal(-1, none);
            Assert.False(AGENGINE.AGE_COVERED_CONTAINS(empty, Line(0, 0, 1, 1)));
        }

        // GOTUR "turns", as aeNewTurning chains the members: with the dialog's radius 6 and step 2, passes 20 m apart are
        // stretched to the field's edge, joined along the headland by a turn whose quarter circles leave each pass 6 m
        // before the edge, resampled every 1 m, and the whole becomes one path from the first pass's start.
        [Fact]
        public void TurnsJoinThePassesWithinTheRadius()
        {
            var ret = Dialog("TURNS", "nrRG=6", "nrESPV=1", "nrSTEP=2", "rbAlternate", "btnTurns");
            Assert.Equal(("1", "2", "1", "False"), (ret["RETURN"], ret["STEP"], ret["PAT"], ret["SNA"]));
            double r = D(ret, "RG");
            var field = Line(0, 0, 100, 0, 100, 100, 0, 100);
            var a = AGENGINE.AGE_STRETCH_CUT(Line(10, 20, 10, 80), field);
            var b = AGENGINE.AGE_STRETCH_CUT(Line(30, 90, 30, 20), field);
            Assert.True(Line(10, 0, 10, 20, 10, 80, 10, 100).Zip(a, (x, y) => x.Equals2D(y, 1e-9)).All(ok => ok) && a.Count == 4, string.Join(" ", a));
            var path = AGENGINE.AGE_GET_SHORTEST_SEGMENT(field, a, b);
            Assert.Equal(Line(10, 100, 30, 100), path);
            var ring = a.Concat(path).Concat(b).Concat(new[] { a[0] }).ToList();
            var (turn, pieces, trimA, trimB) = AGENGINE.AGE_ROUND_GEOMETRY(ring, r, path, field, a, b);
            Assert.True(trimA.Equals2D(new Coordinate(10, 94), 1e-6) && trimB.Equals2D(new Coordinate(30, 94), 1e-6));
            var lines = new LLC { AGENGINE.AGE_ADJUST_SPACING(pieces.Single(), D(ret, "ESPV"), true), AGENGINE.AGE_REMOVE_SEGMENT(a, trimA, 0), AGENGINE.AGE_REMOVE_SEGMENT(b, trimB, 1) };
            var joined = AGENGINE.AGK_JOIN_LINES_2D(lines).Single();
            Assert.True(joined[0].Equals2D(new Coordinate(10, 0), 1e-9) && joined.Last().Equals2D(new Coordinate(30, 0), 1e-9));
            Assert.All(joined, c => Assert.True(c.Y <= 100 + 1e-9));
            var arc = joined.Where(c => c.Y > 94 && c.X < 16).ToList();
            Assert.NotEmpty(arc);
            Assert.All(arc, c => Assert.InRange(c.Distance(new Coordinate(16, 94)), r - 0.01, r + 1e-6));
        }

        // GOTUR "cut": the boundary moved 10 m inward keeps its straight edges, and a line across the field keeps only
        // its part inside that, in its own direction.
        [Fact]
        public void CutLinesStopAtTheHeadlandOffset()
        {
            var ret = Dialog("TURNS", "nrAFA=10", "btnCut");
            Assert.Equal("2", ret["RETURN"]);
            var inner = AGENGINE.AGE_AFASTA_BDY(Line(0, 0, 100, 0, 100, 100, 0, 100), D(ret, "AFA"));
            Assert.Equal(6400, Area(inner.Single()), 6);
            Assert.Equal(new LLC { Line(90, 50, 10, 50) }, AGENGINE.AGE_CUT_LINE(Line(110, 50, -10, 50), inner));
        }

        // aePisoteio (no command): rows 1 m apart make the effective area; two passes with wheels 2 m apart tread, on the
        // rows, strips of 0.5 m once, and where the second pass's wheel runs half over the first's, twice.
        [Fact]
        public void TramplingClassesCountTheWheelPasses()
        {
            var rows = new LLC { Line(0, 0, 100, 0), Line(0, 1, 100, 1), Line(0, 2, 100, 2) };
            var passes = new LLC { Line(0, 1, 100, 1), Line(0, 1.25, 100, 1.25) };
            var t = AGENGINE.AGE_TRAMPLING(rows, passes, 1, 0.5, 2);
            Assert.Equal(300, t.eta, 6);
            Assert.Equal(50, t.areaB, 6);
            Assert.Equal(100, t.areaA, 6);
            Assert.Equal(0, t.areaC, 6);
            Assert.Equal(2, t.b.Count);
            Assert.Equal(300, Area(t.x.Single()), 6);
        }

        // The rules the turn rests on: passes closer than twice the radius get no rounded turn (the headland stretch
        // instead, nothing trimmed); no boundary leaves lines as they are and gives no stretch; joining turns lines to
        // meet end to end; spacing without keeping ends drops the end that falls off a step.
        [Fact]
        public void TurnRules()
        {
            var field = Line(0, 0, 100, 0, 100, 100, 0, 100);
            LC a = Line(10, 0, 10, 100), b = Line(15, 100, 15, 0), path = Line(10, 100, 15, 100);
            var (turn, pieces, trimA, trimB) = AGENGINE.AGE_ROUND_GEOMETRY(a.Concat(path).Concat(b).Concat(new[] { a[0] }).ToList(), 6, path, field, a, b);
            Assert.Empty(turn);
            Assert.Equal(path, pieces.Single());
            Assert.True(trimA.Equals2D(new Coordinate(0, 0)) && trimB.Equals2D(new Coordinate(0, 0)));
            Assert.Equal(Line(1, 1, 5, 5), AGENGINE.AGE_STRETCH_CUT(Line(1, 1, 5, 5), new LC()));
            Assert.Empty(AGENGINE.AGE_GET_SHORTEST_SEGMENT(new LC(), a, b));
            Assert.Equal(new LLC { Line(0, 0, 5, 0, 5, 5, 0, 5) }, AGENGINE.AGK_JOIN_LINES_2D(new LLC { Line(5, 0, 5, 5), Line(0, 5, 5, 5), Line(0, 0, 5, 0) }));
            Assert.Equal(Line(0, 0, 3, 0, 6, 0), AGENGINE.AGE_ADJUST_SPACING(Line(0, 0, 7, 0), 3, false));
            Assert.Equal(Line(0, 0, 3.5, 0, 7, 0), AGENGINE.AGE_ADJUST_SPACING(Line(0, 0, 7, 0), 3, true));
        }
    }
}
