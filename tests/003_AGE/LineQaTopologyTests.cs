using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using AGE;
using NetTopologySuite.Geometries;
using Xunit;

namespace Tests
{
    // 003's line checks and topology editing: the commands without a licence check run in the host on a
    // drawing made by the run; those behind it stop at the login. Behind that check, each purpose group's dialog is
    // driven as a user would and the engine members get the values it gives back, as the command hands them on.
    public class LineQaTopologyTests
    {
        static List<Coordinate> Line(params double[] xy) => Enumerable.Range(0, xy.Length / 2).Select(i => new Coordinate(xy[2 * i], xy[2 * i + 1])).ToList();

        static List<List<Coordinate>> Lines(params List<Coordinate>[] lines) => lines.ToList();

        static Dictionary<string, string> Dialog(string name, params string[] steps) => CurveEditingTests.Dialog(name, steps);

        static double D(Dictionary<string, string> ret, string field) => double.Parse(ret[field], CultureInfo.InvariantCulture);

        static double Length(List<Coordinate> l) => new GeometryFactory().CreateLineString(l.ToArray()).Length;

        // The polylines after the last LIST, one string each.
        static string[] Listed(string output) =>
            output.Substring(output.LastIndexOf("Command: LIST")).Split(new[] { "LWPOLYLINE" }, StringSplitOptions.None).Skip(1).ToArray();

        static string LengthOf(string entity) => entity.Substring(entity.IndexOf("length") + 6).Trim().Split('\n')[0].Trim();

        // aeJOI replaces the picked polylines by their joins (ends under the default 10 apart); JOTOL adds the joins of
        // segments whose ends lie under 10 apart and keeps the segments.
        [Fact]
        public void JoiningCommandsChainTheLineEnds()
        {
            string lines = "PLINE\n0,0\n10,0\n\nPLINE\n25,0\n15,0\n\nPLINE\n100,100\n110,100\n\n";
            string[] joined = Listed(AGETests.Host(lines + "aeJOI\nALL\n\n\nLIST\nQUIT\n"));
            Assert.Equal(new[] { "25.0000", "10.0000" }, joined.Select(LengthOf));
            Assert.Contains("X=   25.0000  Y=    0.0000", joined[0]);
            string[] tol = Listed(AGETests.Host(lines + "JOTOL\nALL\n\nLIST\nQUIT\n"));
            Assert.Equal(new[] { "10.0000", "10.0000", "10.0000", "25.0000", "10.0000" }, tol.Select(LengthOf));
        }

        // aeLIG links the picked points into one path from an end of the set (the count shown first); aeLGP links
        // sorted points into lines that break where a gap reaches the typed 20.
        [Fact]
        public void PointsAreLinkedIntoPaths()
        {
            string points = "POINT\n10,0\nPOINT\n0,0\nPOINT\n20,0\nPOINT\n30,0\n";
            string output = AGETests.Host(points + "aeLIG\nALL\n\nLIST\nQUIT\n");
            Assert.Contains("BOX: \n4", output.Replace("\r", ""));
            Assert.Equal("30.0000", LengthOf(Listed(output).Single()));
            output = AGETests.Host("POINT\n0,0\nPOINT\n10,0\nPOINT\n20,0\nPOINT\n30,0\nPOINT\n60,0\nPOINT\n65,0\naeLGP\nALL\n\n20\nLIST\nQUIT\n");
            Assert.Equal(new[] { "30.0000", "5.0000" }, Listed(output).Select(LengthOf));
        }

        // Every line-check and topology command behind the licence check stops there: no dialog, no selection.
        [Fact]
        public void LicensedLineCommandsStopAtTheLogin()
        {
            string[] commands = { "GOMID", "GOMIN", "GOMIN2", "GOADE", "GOPLL", "GOTRM", "GOEXT", "GOSPL", "GOSMA", "GOSEG", "K60CON", "GOGAP", "GODUP" };
            string output = AGETests.Host("PLINE\n0,0\n10,0\n\n" + string.Join("\n", commands) + "\nQUIT\n");
            string after = output.Substring(output.IndexOf("Command: GOMID")).Replace("\r", "");
            foreach (string c in commands) Assert.Contains("Command: " + c + "\nBOX: Login\nLogin failed", after);
            Assert.DoesNotContain("Select objects", after);
        }

        // K60CON: gaps under the dialog's 5 close where the path turns by no more than its 20 degrees; a line 4 away
        // at a right angle stays apart.
        [Fact]
        public void ConnectJoinsCollinearGapsWithinTheDialogsLimits()
        {
            var ret = Dialog("CONNECT", "nrConnectEsp=5", "nrConnectAng=20", "chkApagar=1", "btnOK");
            Assert.Equal(("1", "True"), (ret["RETURN"], ret["Apagar"]));
            var res = AGENGINE.AGE_CONNECT(Lines(Line(0, 0, 10, 0), Line(13, 0, 20, 0), Line(10, 4, 10, 20), Line(30, 0, 24, 0)), D(ret, "ConnectEsp"), D(ret, "ConnectAng") / 180 * Math.PI);
            Assert.Equal(2, res.Count);
            Assert.Equal(Line(0, 0, 10, 0, 13, 0, 20, 0, 24, 0, 30, 0), res[0]);
            Assert.Equal(Line(10, 4, 10, 20), res[1]);
        }

        // GOSEG by distance: 30 with equal pieces asked gives three of a third of the 100 long line; without it,
        // 30, 30, 30 and the 10 left.
        [Fact]
        public void BreakByDistanceFollowsTheDialog()
        {
            var ret = Dialog("BREAK", "rb_Distancia", "nrDistancia=30", "chkRound=1", "btnOK");
            Assert.Equal(("Distancia", "S"), (ret["Criterio"], ret["Round"]));
            var line = Line(0, 0, 50, 0, 100, 0);
            var equal = AGENGINE.AGE_BREAK_BYDIST(line, D(ret, "Distancia"), ret["Round"]);
            Assert.Equal(3, equal.Count);
            Assert.All(equal, p => Assert.Equal(100 / 3.0, Length(p), 9));
            Assert.Equal(new[] { 30.0, 30, 30, 10 }, AGENGINE.AGE_BREAK_BYDIST(line, 30, "N").Select(p => Math.Round(Length(p), 9)));
            Assert.Contains(new Coordinate(50, 0), equal[1]);
        }

        // GOMIN: the dialog's 2 and cut; the second line loses its stretch within 2 of the first, which stays whole;
        // marking gives that stretch.
        [Fact]
        public void TooCloseCutsTheLaterLine()
        {
            var ret = Dialog("TOOCLOSE", "nrDistance=2", "chkCutSegments=1", "btnOK");
            Assert.Equal("True", ret["CUTSEGMENTS"]);
            var lines = Lines(Line(0, 0, 100, 0), Line(0, 5, 40, 5, 40, 1, 60, 1, 60, 5, 100, 5));
            var cut = AGENGINE.AGE_CUT_TOO_CLOSE(lines, D(ret, "DISTANCE"), false);
            Assert.Equal(lines[0], Assert.Single(cut[0]));
            Assert.Equal(new[] { Line(0, 5, 40, 5, 40, 2), Line(60, 2, 60, 5, 100, 5) }, cut[1]);
            Assert.Equal(22, Length(Assert.Single(AGENGINE.AGE_TOO_CLOSE(lines, D(ret, "DISTANCE"), false))), 9);
        }

        // GOMID: lines 10 apart pair up (the far one does not) and get the line midway between them.
        [Fact]
        public void MidlinesRunBetweenNeighbouringLines()
        {
            var ret = Dialog("MIDLINES", "nrDist=10", "btnOK");
            var lines = Lines(Line(0, 0, 100, 0), Line(0, 10, 100, 10), Line(100, 20, 0, 20), Line(0, 50, 100, 50));
            var pairs = AGENGINE.AGE_PROCESSA(lines, D(ret, "DIST"));
            Assert.Equal(2, pairs.Count);
            Assert.Equal(lines[1], pairs[1][0]);
            var mid = AGENGINE.AGE_MIDLIN(pairs[0][0], pairs[0][1], D(ret, "DIST") * 1.5);
            Assert.All(mid, c => Assert.Equal(5, c.Y, 9));
            Assert.Equal((0.0, 100.0), (mid.First().X, mid.Last().X));
        }

        // GOPLL between 9 and 11: a line 15 from its neighbour is far along its 50, two 7 apart are near along their
        // 100 each, one 10 from its nearest is neither; the lengths are what the legend shows.
        [Fact]
        public void ParallelismClassifiesTheSpacing()
        {
            var ret = Dialog("PARALLELISM", "nrMin=9", "nrMax=11", "btnOK");
            var lines = Lines(Line(0, 0, 100, 0), Line(0, 10, 100, 10), Line(0, 25, 50, 25), Line(0, -7, 100, -7));
            var (pos, neg, total, near, far) = AGENGINE.AGE_PARALLELISM(lines, D(ret, "MIN"), D(ret, "MAX"));
            Assert.Equal((350.0, 200.0, 50.0), (total, Math.Round(near, 9), Math.Round(far, 9)));
            Assert.Equal(lines[2], Assert.Single(pos));
            Assert.Equal(new[] { lines[0], lines[3] }, neg);
        }

        // GODUP: erasing flags the later of two points, lines or outlines within the dialog's tolerances; marking
        // gives the overlapping stretches of at least the shortest length.
        [Fact]
        public void DuplicatesAreFlaggedAndOverlapsMarked()
        {
            var ret = Dialog("OVERLAP", "nrTolPts=0.5", "nrTolLin=0.5", "nrTolPol=0.5", "nrMinLen=5", "btnErase");
            Assert.Equal("1", ret["RETURN"]);
            var pts = Line(0, 0, 0.3, 0, 5, 5);
            var open = Lines(Line(0, 0, 100, 0), Line(10, 0.2, 50, 0.2), Line(0, 10, 100, 10), Line(90, 0.3, 120, 0.3), Line(200, 0.3, 202, 0.3), Line(200, 0, 300, 0));
            var closed = Lines(Line(0, 0, 10, 0, 10, 10, 0, 10), Line(0.2, 0, 10.2, 0, 10.2, 10, 0.2, 10), Line(50, 50, 60, 50, 60, 60));
            var r = AGENGINE.AGE_REMOVE_DUPLICATES(1, pts, open, closed, D(ret, "TOLPTS"), D(ret, "TOLLIN"), D(ret, "TOLPOL"), D(ret, "MINLEN"), D(ret, "HIGRAD"));
            Assert.Equal(new[] { false, true, false }, r.pointDuplicated);
            Assert.Equal(new[] { false, true, false, false, false, false }, r.polyDuplicated);
            Assert.Equal(new[] { false, true, false }, r.poly2Duplicated);
            Assert.Empty(r.dupliLine);
            Assert.Equal("2", Dialog("OVERLAP", "btnMark")["RETURN"]);
            var m = AGENGINE.AGE_REMOVE_DUPLICATES(2, pts, open, closed, D(ret, "TOLPTS"), D(ret, "TOLLIN"), D(ret, "TOLPOL"), D(ret, "MINLEN"), D(ret, "HIGRAD"));
            Assert.Equal(2, m.dupliLine.Count);
            Assert.Equal(40, Length(m.dupliLine[0]), 9);
            Assert.InRange(Length(m.dupliLine[1]), 10, 10.5);
            Assert.Equal(40, m.dupliLine2.Sum(Length), 6);
        }

        // GOTRM: "outside" (TIPO 1) keeps the line's parts outside the outline, "inside" (2) the part within it.
        [Fact]
        public void TrimKeepsTheSideTheDialogGives()
        {
            var outside = Dialog("TRIM", "btnOutside");
            Assert.Equal(("1", "1"), (outside["RETURN"], outside["TIPO"]));
            var square = Lines(Line(0, 0, 10, 0, 10, 10, 0, 10, 0, 0));
            var lines = Lines(Line(-5, 5, 15, 5));
            Assert.Equal(new[] { Line(-5, 5, 0, 5), Line(10, 5, 15, 5) }, AGENGINE.AGE_TRIM(square, lines, outside["TIPO"] != "1"));
            var inside = Dialog("TRIM", "btnInside");
            Assert.Equal(new[] { Line(0, 5, 10, 5) }, AGENGINE.AGE_TRIM(square, lines, inside["TIPO"] != "1"));
        }

        // GOADE within the dialog's 1: the planned line is followed as far as the applied one 0.5 off comes within 1
        // (past its end at 60, by its round end) and missed beyond, where the applied line runs 3 off.
        [Fact]
        public void AdherenceSplitsThePlannedLine()
        {
            var ret = Dialog("ADHERE", "nrDMax=1", "btnOK");
            var (hit, miss, hitLen, missLen) = AGENGINE.AGE_ADHERE(Lines(Line(0, 0, 100, 0)), Lines(Line(0, 0.5, 60, 0.5), Line(70, 3, 100, 3)), D(ret, "DMAX"));
            Assert.InRange(hitLen, 60.8, 60.87);
            Assert.Equal(100, hitLen + missLen, 9);
            Assert.Equal(new Coordinate(0, 0), Assert.Single(hit)[0]);
            Assert.Equal(new Coordinate(100, 0), Assert.Single(miss).Last());
        }

        // GOGAP "gaps": the polygon between the two picked lines is drawn in so that it selects only what lies between
        // them; the pieces there become one line in order, the gaps closed. "break" splits where it turns beyond the angle.
        [Fact]
        public void GapsBetweenTwoLinesAreClosed()
        {
            var ret = Dialog("FIXLINES", "nrAngle=45", "btnGaps");
            Assert.Equal("2", ret["RETURN"]);
            var (polygon, edges) = AGENGINE.AGE_POLYGONBYAXIS(Line(0, 0, 100, 0), Line(100, 10, 0, 10));
            Assert.Equal(Line(0, 0, 100, 0, 100, 10, 0, 10, 0, 0), polygon);
            Assert.Equal((0.5, 9.5), (edges.Min(c => c.Y), edges.Max(c => c.Y)));
            var joined = AGENGINE.AGE_FIXGAPS(polygon, Lines(Line(60, 5, 100, 5), Line(0, 5, 20, 5), Line(50, 5, 30, 5)));
            Assert.Equal(Line(0, 5, 20, 5, 30, 5, 50, 5, 60, 5, 100, 5), joined);
            Assert.Equal(2, AGENGINE.AGE_BREAK_BYANGLE(Line(0, 0, 10, 0, 20, 5, 20, 15), D(ret, "ANGLE")).Count);
        }

        // Rules: pieces by vertices share their end vertex, a count under 2 or a distance not above zero leaves the
        // line whole; splitting ignores points at the ends and projects those off the line.
        [Fact]
        public void BreakAndSplitRules()
        {
            var l = Line(0, 0, 1, 0, 2, 0, 3, 0, 4, 0, 5, 0);
            Assert.Equal(new[] { Line(0, 0, 1, 0, 2, 0), Line(2, 0, 3, 0, 4, 0), Line(4, 0, 5, 0) }, AGENGINE.AGE_BREAK_BYVERTICES(l, 3));
            Assert.Equal(l, Assert.Single(AGENGINE.AGE_BREAK_BYVERTICES(l, 1)));
            Assert.Equal(l, Assert.Single(AGENGINE.AGE_BREAK_BYDIST(l, 0, "N")));
            var parts = AGENGINE.AGE_SPLIT_LS_BYPOINTS(Line(0, 0, 10, 0), new[] { new Coordinate(7, 3), new Coordinate(0, 0), new Coordinate(2.5, -1) });
            Assert.Equal(new[] { Line(0, 0, 2.5, 0), Line(2.5, 0, 7, 0), Line(7, 0, 10, 0) }, parts);
            Assert.True(AGENGINE.AGE_CLOSEST_POINT(Line(0, 0, 10, 0, 10, 10), new Coordinate(12, 4)).Equals2D(new Coordinate(10, 4)));
        }

        // Rules: GOEXT moves the end nearest the pick (back along the line when negative), both ends when no point was
        // picked (the origin); GOSMA's short is strictly under the length.
        [Fact]
        public void ExtendAndShortRules()
        {
            var l = Line(10, 10, 20, 10, 20, 20);
            Assert.Equal(Line(10, 10, 20, 10, 20, 25), AGENGINE.AGE_EXTEND_CURVE(l, 5, new Coordinate(21, 19)));
            Assert.Equal(Line(12, 10, 20, 10, 20, 20), AGENGINE.AGE_EXTEND_CURVE(l, -2, new Coordinate(9, 9)));
            Assert.Equal(Line(5, 10, 20, 10, 20, 25), AGENGINE.AGE_EXTEND_CURVE(l, 5, new Coordinate(0, 0)));
            Assert.False(AGENGINE.AGE_IS_LINE_SHORT(l, 20));
            Assert.True(AGENGINE.AGE_IS_LINE_SHORT(l, 20.001));
        }

        // Rules: a chain grows at either end (handles in line order), gaps at the limit stay open; touching lines that
        // turn beyond the angle are not connected; nothing near leaves lines as they are; no applied line misses all;
        // a line with no neighbour is far along its length.
        [Fact]
        public void JoinAndEmptyInputRules()
        {
            var (joined, order) = AGENGINE.AGK_JOIN_LINES_SPACE(Lines(Line(10, 0, 20, 0), Line(0, 0, 10, 0), Line(25, 0, 30, 0), Line(40, 0, 50, 0)), new List<string> { "A", "B", "C", "D" }, 5);
            Assert.Equal(new[] { Line(0, 0, 10, 0, 20, 0), Line(25, 0, 30, 0), Line(40, 0, 50, 0) }, joined);
            Assert.Equal(new[] { "B", "A", "C", "D" }, order);
            Assert.Equal(2, AGENGINE.AGE_CONNECT(Lines(Line(0, 0, 10, 0), Line(10, 0, 10, 10)), 5, 0.5).Count);
            Assert.Single(AGENGINE.AGE_CONNECT(Lines(Line(0, 0, 10, 0), Line(10, 0, 10, 10)), 5, Math.PI / 2));
            var miss = AGENGINE.AGE_ADHERE(Lines(Line(0, 0, 10, 0)), new List<List<Coordinate>>(), 1);
            Assert.Equal((0.0, 10.0), (miss.hitLen, miss.missLen));
            var alone = AGENGINE.AGE_PARALLELISM(Lines(Line(0, 0, 10, 0)), 1, 2);
            Assert.Equal((10.0, 0.0, 10.0), (alone.total, alone.near, alone.far));
        }
    }
}
