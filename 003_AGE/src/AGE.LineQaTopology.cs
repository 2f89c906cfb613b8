// Line QA & topology editing: engine members, dialogs, result holders and AUTOCAD helpers.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using System.Windows.Forms;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using NetTopologySuite.Geometries;
using NetTopologySuite.Triangulate;
using Coordinate = NetTopologySuite.Geometries.Coordinate;
using Point = NetTopologySuite.Geometries.Point;
using Polyline = Autodesk.AutoCAD.DatabaseServices.Polyline;

namespace AGE
{
    public static partial class AGENGINE
    {
        public static ADHERE_RET _adhereRet = new ADHERE_RET();
        public static BREAK_RET _breakRet = new BREAK_RET();
        public static CONNECT_RET _connectRet = new CONNECT_RET();
        public static FIXLINES_RET _fixlinesRet = new FIXLINES_RET();
        public static MIDLINES_RET _midlinesRet = new MIDLINES_RET();
        public static OVERLAP_RET _overlapRet = new OVERLAP_RET();
        public static PARALLELISM_RET _parallelismRet = new PARALLELISM_RET();
        public static TOOCLOSE_RET _toocloseRet = new TOOCLOSE_RET();
        public static TRIM_RET _trimRet = new TRIM_RET();
        static readonly GeometryFactory TopologyFactory = new GeometryFactory();

        // A line (two points or more, 2D) as an NTS line string; a single point is doubled so that it still measures.
        static LineString ToLineString(List<Coordinate> line) =>
            TopologyFactory.CreateLineString((line.Count == 1 ? new[] { line[0], line[0] } : line.ToArray()).Select(c => new Coordinate(c.X, c.Y)).ToArray());

        // Union of the lines (empty geometry when none).
        static Geometry UnionOfLines(IEnumerable<List<Coordinate>> lines)
        {
            var l = lines.Where(x => x.Count > 0).Select(x => (Geometry)ToLineString(x)).ToList();
            return l.Count == 0 ? TopologyFactory.CreateGeometryCollection() : NetTopologySuite.Operation.Union.UnaryUnionOp.Union(l);
        }

        // The linear pieces of a geometry longer than zero.
        static List<List<Coordinate>> LinearPieces(Geometry g) => LinearParts(g).Where(p => ToLineString(p).Length > 0).ToList();

        /// <summary>
        /// Adherence of the applied lines to the planned ones: the stretches of the planned lines that have an applied
        /// line within dmax (hit) and those that have none (miss), with their total lengths.
        /// </summary>
        public static (List<List<Coordinate>> hit, List<List<Coordinate>> miss, double hitLen, double missLen) AGE_ADHERE(List<List<Coordinate>> planned, List<List<Coordinate>> applied, double dmax)
        {
            Geometry plan = UnionOfLines(planned), zone = UnionOfLines(applied).Buffer(dmax);
            Geometry hit = plan.Intersection(zone), miss = plan.Difference(zone);
            return (LinearPieces(hit), LinearPieces(miss), hit.Length, miss.Length);
        }

        /// <summary>
        /// The line cut every d along it; the last piece holds what is left. round "S" makes all pieces equal instead, as
        /// near d as a whole number of pieces allows. A d not above zero leaves the line whole.
        /// </summary>
        public static List<List<Coordinate>> AGE_BREAK_BYDIST(List<Coordinate> line, double d, string round)
        {
            var ls = ToLineString(line);
            if (d <= 0 || d >= ls.Length) return new List<List<Coordinate>> { line };
            if (round == "S") d = ls.Length / Math.Max(1, Math.Round(ls.Length / d));
            var li = new NetTopologySuite.LinearReferencing.LengthIndexedLine(ls);
            var res = new List<List<Coordinate>>();
            for (double s = 0; s < ls.Length - 1e-9; s += d)
                res.Add(li.ExtractLine(s, Math.Min(s + d, ls.Length)).Coordinates.ToList());
            return res;
        }

        /// <summary>The line cut into pieces of n vertices each, every piece starting at the vertex the one before ends at; fewer than 2 leaves it whole.</summary>
        public static List<List<Coordinate>> AGE_BREAK_BYVERTICES(List<Coordinate> line, int n)
        {
            if (n < 2 || line.Count <= n) return new List<List<Coordinate>> { line };
            var res = new List<List<Coordinate>>();
            for (int i = 0; i < line.Count - 1; i += n - 1) res.Add(line.Skip(i).Take(n).ToList());
            return res;
        }

        /// <summary>The point of the line nearest p.</summary>
        public static Coordinate AGE_CLOSEST_POINT(List<Coordinate> line, Coordinate p)
        {
            var li = new NetTopologySuite.LinearReferencing.LengthIndexedLine(ToLineString(line));
            return li.ExtractPoint(li.Project(p));
        }

        /// <summary>
        /// Joins lines end to start (either may be turned round) where the gap between the ends is under maxDist and the
        /// path turns by no more than maxTurn radians at the join (the end segment to the gap, the gap to the next
        /// line's first segment); the nearest such pair first, again and again. Lines that join nothing come back as they are.
        /// </summary>
        public static List<List<Coordinate>> AGE_CONNECT(List<List<Coordinate>> lines, double maxDist, double maxTurn)
        {
            var res = lines.Where(l => l.Count > 1).Select(l => l.ToList()).ToList();
            double Turn(Coordinate a, Coordinate b, Coordinate c, Coordinate d)
            {
                double t = Math.Abs(angpts(a, b) - angpts(c, d));
                return t > Math.PI ? 2 * Math.PI - t : t;
            }
            while (true)
            {
                int bi = -1, bj = -1; bool ri = false, rj = false; double best = double.MaxValue;
                for (int i = 0; i < res.Count; i++)
                    for (int j = 0; j < res.Count; j++)
                        foreach (bool revI in new[] { false, true })
                            foreach (bool revJ in new[] { false, true })
                            {
                                if (i == j) continue;
                                List<Coordinate> a = res[i], b = res[j];
                                int na = a.Count - 1, nb = b.Count - 1;
                                Coordinate a1 = revI ? a[1] : a[na - 1], a2 = revI ? a[0] : a[na], b1 = revJ ? b[nb] : b[0], b2 = revJ ? b[nb - 1] : b[1];
                                double gap = a2.Distance(b1);
                                if (gap >= maxDist || gap >= best) continue;
                                bool ok = gap < 1e-9 ? Turn(a1, a2, b1, b2) <= maxTurn : Turn(a1, a2, a2, b1) <= maxTurn && Turn(a2, b1, b1, b2) <= maxTurn;
                                if (ok) { best = gap; bi = i; bj = j; ri = revI; rj = revJ; }
                            }
                if (bi < 0) return res;
                var first = ri ? Enumerable.Reverse(res[bi]).ToList() : res[bi];
                var next = rj ? Enumerable.Reverse(res[bj]).ToList() : res[bj];
                first.AddRange(best < 1e-9 ? next.Skip(1) : next);
                res[bi] = first;
                res.RemoveAt(bj);
            }
        }

        /// <summary>
        /// The points in one path: from the point farthest from their centre (an end of the set), each time on to the
        /// nearest point not yet visited.
        /// </summary>
        public static List<Coordinate> AGE_CONNECT_POINTS(List<Coordinate> pts)
        {
            if (pts.Count == 0) return new List<Coordinate>();
            var centre = new Coordinate(pts.Average(p => p.X), pts.Average(p => p.Y));
            var start = pts.OrderByDescending(p => p.Distance(centre)).First();
            return PROGRESS.SortByDistance(new[] { start }.Concat(pts.Where(p => !ReferenceEquals(p, start))).ToList());
        }

        // For each line, its stretches closer than dist to another line: to the lines before it (as they were kept)
        // or, with all, to every other line. Item1 is what stays of each line, Item2 the stretches cut out.
        static (List<List<List<Coordinate>>> kept, List<List<List<Coordinate>>> cut) SplitTooClose(List<List<Coordinate>> lines, double dist, bool all)
        {
            var kept = new List<List<List<Coordinate>>>();
            var cut = new List<List<List<Coordinate>>>();
            for (int i = 0; i < lines.Count; i++)
            {
                var others = all ? lines.Where((l, j) => j != i) : kept.SelectMany(k => k);
                Geometry line = ToLineString(lines[i]), zone = UnionOfLines(others).Buffer(dist);
                kept.Add(zone.IsEmpty ? new List<List<Coordinate>> { lines[i] } : LinearPieces(line.Difference(zone)));
                cut.Add(zone.IsEmpty ? new List<List<Coordinate>>() : LinearPieces(line.Intersection(zone)));
            }
            return (kept, cut);
        }

        /// <summary>
        /// Per input line, the pieces left after cutting out its stretches that come closer than dist to the lines
        /// before it (as they were left), or with all to any other line; the first line stays whole.
        /// </summary>
        public static List<List<List<Coordinate>>> AGE_CUT_TOO_CLOSE(List<List<Coordinate>> lines, double dist, bool all) => SplitTooClose(lines, dist, all).kept;

        /// <summary>
        /// The extended line: the end nearest near moved by maxDist along its end segment (a negative distance moves it
        /// back); near at the origin (none picked) moves both ends.
        /// </summary>
        public static List<Coordinate> AGE_EXTEND_CURVE(List<Coordinate> line, double maxDist, Coordinate near)
        {
            if (near.X == 0 && near.Y == 0) return ExtendEnds(line, maxDist);
            var res = line.Select(c => new Coordinate(c.X, c.Y)).ToList();
            int n = res.Count - 1;
            if (res[0].Distance(near) <= res[n].Distance(near)) res[0] = PolarPoint(res[0], angpts(res[1], res[0]), maxDist);
            else res[n] = PolarPoint(res[n], angpts(res[n - 1], res[n]), maxDist);
            return res;
        }

        /// <summary>
        /// The lines that reach into the polygon joined into one: each turned to run the way the whole set runs (between
        /// its two farthest-apart ends, in the direction of the polygon's first edge), in order along it, the gaps
        /// closed by straight segments.
        /// </summary>
        public static List<Coordinate> AGE_FIXGAPS(List<Coordinate> polygon, List<List<Coordinate>> lines)
        {
            var area = polygon.Count > 3 ? ClosedPolygon(polygon) : null;
            var inside = lines.Where(l => l.Count > 1 && (area == null || area.Intersects(ToLineString(l)))).ToList();
            var ends = inside.SelectMany(l => new[] { l[0], l[l.Count - 1] }).ToList();
            if (ends.Count == 0) return new List<Coordinate>();
            var from = ends.SelectMany(a => ends.Select(b => (a, b))).OrderByDescending(p => p.a.Distance(p.b)).First();
            if (polygon.Count > 1 && (from.b.X - from.a.X) * (polygon[1].X - polygon[0].X) + (from.b.Y - from.a.Y) * (polygon[1].Y - polygon[0].Y) < 0) from = (from.b, from.a);
            double Along(Coordinate c) => (c.X - from.a.X) * (from.b.X - from.a.X) + (c.Y - from.a.Y) * (from.b.Y - from.a.Y);
            var res = new List<Coordinate>();
            foreach (var l in inside.Select(l => Along(l[0]) <= Along(l[l.Count - 1]) ? l : Enumerable.Reverse(l).ToList()).OrderBy(l => Along(l[0])))
                foreach (var c in l)
                    if (res.Count == 0 || !res[res.Count - 1].Equals2D(c)) res.Add(new Coordinate(c.X, c.Y));
            return res;
        }

        /// <summary>True when the line is shorter than max.</summary>
        public static bool AGE_IS_LINE_SHORT(List<Coordinate> line, double max) => ToLineString(line).Length < max;

        /// <summary>
        /// The line midway between a and b: from each point of a (every tol/4 along it at most) to the nearest point
        /// of b, the middle, where the two lie within tol of each other.
        /// </summary>
        public static List<Coordinate> AGE_MIDLIN(List<Coordinate> a, List<Coordinate> b, double tol)
        {
            var other = ToLineString(b);
            var res = new List<Coordinate>();
            var dense = tol > 0 ? NetTopologySuite.Densify.Densifier.Densify(ToLineString(a), tol / 4) : ToLineString(a);
            foreach (var p in dense.Coordinates)
            {
                var q = NetTopologySuite.Operation.Distance.DistanceOp.NearestPoints(TopologyFactory.CreatePoint(p), other)[1];
                if (p.Distance(q) <= tol) res.Add(new Coordinate((p.X + q.X) / 2, (p.Y + q.Y) / 2));
            }
            return res;
        }

        /// <summary>
        /// The spacing of each line to its nearest neighbour, checked every 0.5 along it (at most 2000 steps a line):
        /// stretches farther than max from any other line (pos), nearer than min (neg), the total length of the lines
        /// and the lengths of the near and the far stretches.
        /// </summary>
        public static (List<List<Coordinate>> pos, List<List<Coordinate>> neg, double total, double near, double far) AGE_PARALLELISM(List<List<Coordinate>> lines, double min, double max)
        {
            var pos = new List<List<Coordinate>>();
            var neg = new List<List<Coordinate>>();
            double total = 0, near = 0, far = 0;
            for (int i = 0; i < lines.Count; i++)
            {
                var ls = ToLineString(lines[i]);
                var others = UnionOfLines(lines.Where((l, j) => j != i));
                var index = others.IsEmpty ? null : new NetTopologySuite.Operation.Distance.IndexedFacetDistance(others);
                var li = new NetTopologySuite.LinearReferencing.LengthIndexedLine(ls);
                total += ls.Length;
                int n = Math.Max(1, Math.Min(2000, (int)Math.Ceiling(ls.Length / 0.5)));
                int cls = 0; double from = 0;
                for (int k = 0; k <= n; k++)
                {
                    int c = 0;
                    if (k < n)
                    {
                        double d = index == null ? double.MaxValue : index.Distance(TopologyFactory.CreatePoint(li.ExtractPoint(ls.Length * (k + 0.5) / n)));
                        c = d > max ? 1 : d < min ? -1 : 0;
                    }
                    if (c == cls && k < n) continue;
                    double to = ls.Length * k / n;
                    if (cls != 0)
                    {
                        (cls > 0 ? pos : neg).Add(li.ExtractLine(from, to).Coordinates.ToList());
                        if (cls > 0) far += to - from; else near += to - from;
                    }
                    cls = c; from = to;
                }
            }
            return (pos, neg, total, near, far);
        }

        /// <summary>
        /// The polygon between two lines (a, then b turned to run the same way, back to a's start) and, to select what
        /// lies between them, the same polygon drawn in by a twentieth of its mean width, so that it does not reach the two lines.
        /// </summary>
        public static (List<Coordinate> polygon, List<Coordinate> edges) AGE_POLYGONBYAXIS(List<Coordinate> a, List<Coordinate> b)
        {
            var back = b[0].Distance(a[0]) + b[b.Count - 1].Distance(a[a.Count - 1]) <= b[0].Distance(a[a.Count - 1]) + b[b.Count - 1].Distance(a[0]) ? Enumerable.Reverse(b) : b;
            var ring = a.Concat(back).Select(c => new Coordinate(c.X, c.Y)).ToList();
            ring.Add(ring[0].Copy());
            var poly = TopologyFactory.CreatePolygon(ring.ToArray());
            Geometry fixedPoly = poly.IsValid ? (Geometry)poly : NetTopologySuite.Geometries.Utilities.GeometryFixer.Fix(poly);
            double width = fixedPoly.Area / ((ToLineString(a).Length + ToLineString(b).Length) / 2);
            var inner = fixedPoly.Buffer(-width / 20);
            var edges = inner is Polygon p && !p.IsEmpty ? p.ExteriorRing.Coordinates.ToList() : ring;
            return (ring, edges);
        }

        /// <summary>
        /// Pairs of lines whose middle points lie within dist of each other's line (each pair once), for the midline
        /// between them.
        /// </summary>
        public static List<List<List<Coordinate>>> AGE_PROCESSA(List<List<Coordinate>> lines, double dist)
        {
            var res = new List<List<List<Coordinate>>>();
            var ls = lines.Select(ToLineString).ToList();
            var mids = ls.Select(l => TopologyFactory.CreatePoint(new NetTopologySuite.LinearReferencing.LengthIndexedLine(l).ExtractPoint(l.Length / 2))).ToList();
            for (int i = 0; i < lines.Count; i++)
                for (int j = i + 1; j < lines.Count; j++)
                    if (mids[i].Distance(ls[j]) <= dist || mids[j].Distance(ls[i]) <= dist)
                        res.Add(new List<List<Coordinate>> { lines[i], lines[j] });
            return res;
        }

        /// <summary>
        /// Duplicates, each against the ones before it that are kept: a point within tolPts of one; an open line lying
        /// wholly within tolLin of the lines; a closed one whose outline lies within tolPol of another's both ways
        /// (Hausdorff distance). Unless mode is 1 (erase), the stretches of the open (dupliLine) and closed
        /// (dupliLine2) ones that run within their tolerance of earlier ones, those at least minLen long, are given
        /// for marking. hiGrad is only the marks' width, which the command applies.
        /// </summary>
        public static (List<bool> pointDuplicated, List<bool> polyDuplicated, List<bool> poly2Duplicated, List<List<Coordinate>> dupliLine, List<List<Coordinate>> dupliLine2) AGE_REMOVE_DUPLICATES(int mode, List<Coordinate> pts, List<List<Coordinate>> l1, List<List<Coordinate>> l2, double tolPts, double tolLin, double tolPol, double minLen, double hiGrad)
        {
            var pointDup = new List<bool>();
            for (int i = 0; i < pts.Count; i++)
                pointDup.Add(Enumerable.Range(0, i).Any(j => !pointDup[j] && pts[j].Distance(pts[i]) <= tolPts));
            var dupli = new List<List<Coordinate>>();
            var dupli2 = new List<List<Coordinate>>();
            var lineDup = new List<bool>();
            for (int i = 0; i < l1.Count; i++)
            {
                var zone = UnionOfLines(l1.Where((l, j) => j < i && !lineDup[j])).Buffer(tolLin);
                var line = ToLineString(l1[i]);
                lineDup.Add(!zone.IsEmpty && zone.Covers(line));
                if (mode != 1 && !zone.IsEmpty) dupli.AddRange(LinearPieces(line.Intersection(zone)).Where(p => ToLineString(p).Length >= minLen));
            }
            var polyDup = new List<bool>();
            var rings = l2.Select(r => ToLineString(r.Concat(new[] { r[0] }).ToList())).ToList();
            for (int i = 0; i < l2.Count; i++)
            {
                polyDup.Add(Enumerable.Range(0, i).Any(j => !polyDup[j] && NetTopologySuite.Algorithm.Distance.DiscreteHausdorffDistance.Distance(rings[i], rings[j], 0.1) <= tolPol));
                var zone = UnionOfLines(Enumerable.Range(0, i).Where(j => !polyDup[j]).Select(j => l2[j].Concat(new[] { l2[j][0] }).ToList())).Buffer(tolPol);
                if (mode != 1 && !zone.IsEmpty) dupli2.AddRange(LinearPieces(rings[i].Intersection(zone)).Where(p => ToLineString(p).Length >= minLen));
            }
            return (pointDup, lineDup, polyDup, dupli, dupli2);
        }

        /// <summary>The line split where the given points fall on it (their nearest points), in order along it; points at its ends split nothing.</summary>
        public static List<List<Coordinate>> AGE_SPLIT_LS_BYPOINTS(List<Coordinate> line, Coordinate[] pts)
        {
            var ls = ToLineString(line);
            var li = new NetTopologySuite.LinearReferencing.LengthIndexedLine(ls);
            var cuts = pts.Select(p => li.Project(p)).Where(d => d > 1e-9 && d < ls.Length - 1e-9).Distinct().OrderBy(d => d).ToList();
            cuts.Insert(0, 0);
            cuts.Add(ls.Length);
            var res = new List<List<Coordinate>>();
            for (int i = 1; i < cuts.Count; i++) res.Add(li.ExtractLine(cuts[i - 1], cuts[i]).Coordinates.ToList());
            return res;
        }

        /// <summary>
        /// The stretches of each line closer than dist to the lines before it (or with all to any other): the marks of
        /// what AGE_CUT_TOO_CLOSE cuts out.
        /// </summary>
        public static List<List<Coordinate>> AGE_TOO_CLOSE(List<List<Coordinate>> lines, double dist, bool all) => SplitTooClose(lines, dist, all).cut.SelectMany(c => c).ToList();

        /// <summary>The lines (inside) cut by the closed outlines (outside): the pieces within them when keep, else those outside them.</summary>
        public static List<List<Coordinate>> AGE_TRIM(List<List<Coordinate>> outside, List<List<Coordinate>> inside, bool keep)
        {
            var areas = outside.Where(r => r.Count > 2).Select(r => (Geometry)ClosedPolygon(r)).ToList();
            Geometry zone = areas.Count == 0 ? TopologyFactory.CreateGeometryCollection() : NetTopologySuite.Operation.Union.UnaryUnionOp.Union(areas);
            var res = new List<List<Coordinate>>();
            foreach (var l in inside.Where(l => l.Count > 1))
                res.AddRange(LinearPieces(keep ? ToLineString(l).Intersection(zone) : ToLineString(l).Difference(zone)));
            return res;
        }

        /// <summary>
        /// Lines joined into chains: from the first line left, each time the line with an end nearest either end of
        /// the chain, if under dist, is added there (turned round as needed; ends that meet are one vertex); then the
        /// next chain. The handles come back in the order their lines were joined, chain after chain.
        /// </summary>
        public static (List<List<Coordinate>> lines, List<string> order) AGK_JOIN_LINES_SPACE(List<List<Coordinate>> lines, List<string> handles, double dist)
        {
            var rest = Enumerable.Range(0, lines.Count).Where(i => lines[i].Count > 0).ToList();
            var res = new List<List<Coordinate>>();
            var order = new List<string>();
            while (rest.Count > 0)
            {
                var chain = lines[rest[0]].ToList();
                var names = new List<string> { handles[rest[0]] };
                rest.RemoveAt(0);
                while (true)
                {
                    int best = -1; bool atEnd = false, turn = false; double d = dist;
                    foreach (int k in rest)
                    {
                        var l = lines[k];
                        foreach (var (end, rev, gap) in new[] { (true, false, chain.Last().Distance(l[0])), (true, true, chain.Last().Distance(l.Last())),
                            (false, false, chain[0].Distance(l.Last())), (false, true, chain[0].Distance(l[0])) })
                            if (gap < d) { d = gap; best = k; atEnd = end; turn = rev; }
                    }
                    if (best < 0) break;
                    var add = turn ? Enumerable.Reverse(lines[best]).ToList() : lines[best].ToList();
                    if (atEnd) { chain.AddRange(add.Skip(d == 0 ? 1 : 0)); names.Add(handles[best]); }
                    else { chain.InsertRange(0, add.Take(add.Count - (d == 0 ? 1 : 0))); names.Insert(0, handles[best]); }
                    rest.Remove(best);
                }
                res.Add(chain);
                order.AddRange(names);
            }
            return (res, order);
        }

        /// <summary>Segments joined into chains where their ends lie under tol drawing units apart, as AGK_JOIN_LINES_SPACE joins them.</summary>
        public static List<List<Coordinate>> AGK_JOIN_TOL(List<List<Coordinate>> segs, int tol) =>
            AGK_JOIN_LINES_SPACE(segs, segs.Select((s, i) => i.ToString()).ToList(), tol).lines;
    }

    /// <summary>GOADE: the largest distance (DMAX) at which an applied line still follows the planned one.</summary>
    public partial class ADHERE : Form
    {
        public ADHERE() { Name = "ADHERE"; }

        protected override void OnLoad(EventArgs e)
        {
            var dmax = LabelledDialog.Number(this, "nrDMax", "ADH_01", "1", 0.01m, 10000, 2);
            LabelledDialog.Buttons(this, code => AGENGINE._adhereRet = new ADHERE_RET { RETURN = code, DMAX = (double)dmax.Value }, "btnOK", "btnCancel");
            base.OnLoad(e);
        }
    }

    /// <summary>GOSEG: the criterion (Distancia, Vertices or Angulo) and its value; Round "S" makes the pieces by distance equal.</summary>
    public partial class BREAK : Form
    {
        public BREAK() { Name = "BREAK"; }

        protected override void OnLoad(EventArgs e)
        {
            var rb = new[] { "Distancia", "Vertices", "Angulo" }.Select(c => new RadioButton { Name = "rb_" + c, AutoSize = true }).ToList();
            string last = AGENGINE.AGE_GETKEY("BRK_00", "Distancia");
            foreach (var r in rb)
            {
                LabelledDialog.Row(this, r.Name, r);
                r.Checked = r.Name == "rb_" + last;
            }
            var dist = LabelledDialog.Number(this, "nrDistancia", "BRK_01", "100", 0.01m, 100000, 2);
            var vert = LabelledDialog.Number(this, "nrVertices", "BRK_02", "10", 2, 100000, 0);
            var ang = LabelledDialog.Number(this, "nrAngulo", "BRK_03", "30", 0, 180, 2);
            var round = LabelledDialog.Check(this, "chkRound", "BRK_04", false);
            LabelledDialog.Buttons(this, code =>
            {
                string crit = rb.First(r => r.Checked).Name.Substring(3);
                if (code == 1) AGENGINE.AGE_SETKEY("BRK_00", crit);
                AGENGINE._breakRet = new BREAK_RET
                {
                    RETURN = code, Criterio = crit, Distancia = (double)dist.Value, Vertices = (int)vert.Value, Angulo = (double)ang.Value, Round = round.Checked ? "S" : "N"
                };
            }, "btnOK", "btnCancel");
            base.OnLoad(e);
        }
    }

    /// <summary>K60CON: the largest gap (ConnectEsp) and turn in degrees (ConnectAng) of a join, and whether the joined lines replace the originals (Apagar).</summary>
    public partial class CONNECT : Form
    {
        public CONNECT() { Name = "CONNECT"; }

        protected override void OnLoad(EventArgs e)
        {
            var esp = LabelledDialog.Number(this, "nrConnectEsp", "CON_01", "10", 0.01m, 100000, 2);
            var ang = LabelledDialog.Number(this, "nrConnectAng", "CON_02", "30", 0, 180, 2);
            var del = LabelledDialog.Check(this, "chkApagar", "CON_03", false);
            LabelledDialog.Buttons(this, code => AGENGINE._connectRet = new CONNECT_RET { RETURN = code, ConnectEsp = (double)esp.Value, ConnectAng = (double)ang.Value, Apagar = del.Checked },
                "btnOK", "btnCancel");
            base.OnLoad(e);
        }
    }

    /// <summary>GOGAP: RETURN 1 breaks lines where they turn by more than ANGLE degrees, 2 closes the gaps between two picked lines.</summary>
    public partial class FIXLINES : Form
    {
        public FIXLINES() { Name = "FIXLINES"; }

        protected override void OnLoad(EventArgs e)
        {
            var ang = LabelledDialog.Number(this, "nrAngle", "FIX_01", "30", 0, 180, 2);
            LabelledDialog.Buttons(this, code => AGENGINE._fixlinesRet = new FIXLINES_RET { RETURN = code, ANGLE = (double)ang.Value }, "btnBreak", "btnGaps", "btnCancel");
            base.OnLoad(e);
        }
    }

    /// <summary>GOMID: the largest spacing (DIST) of two lines that get a midline.</summary>
    public partial class MIDLINES : Form
    {
        public MIDLINES() { Name = "MIDLINES"; }

        protected override void OnLoad(EventArgs e)
        {
            var dist = LabelledDialog.Number(this, "nrDist", "MID_01", "10", 0.01m, 100000, 2);
            LabelledDialog.Buttons(this, code => AGENGINE._midlinesRet = new MIDLINES_RET { RETURN = code, DIST = (double)dist.Value }, "btnOK", "btnCancel");
            base.OnLoad(e);
        }
    }

    /// <summary>GODUP: the tolerances of points, lines and polygons, the shortest overlap marked and the marks' width; RETURN 1 erases duplicates, 2 marks overlaps.</summary>
    public partial class OVERLAP : Form
    {
        public OVERLAP() { Name = "OVERLAP"; }

        protected override void OnLoad(EventArgs e)
        {
            var pts = LabelledDialog.Number(this, "nrTolPts", "OVL_01", "0.1", 0, 10000, 2);
            var lin = LabelledDialog.Number(this, "nrTolLin", "OVL_02", "0.5", 0, 10000, 2);
            var pol = LabelledDialog.Number(this, "nrTolPol", "OVL_03", "0.5", 0, 10000, 2);
            var len = LabelledDialog.Number(this, "nrMinLen", "OVL_04", "1", 0, 100000, 2);
            var hi = LabelledDialog.Number(this, "nrHiGrad", "OVL_05", "3", 0, 1000, 2);
            LabelledDialog.Buttons(this, code => AGENGINE._overlapRet = new OVERLAP_RET
            {
                RETURN = code, TOLPTS = (double)pts.Value, TOLLIN = (double)lin.Value, TOLPOL = (double)pol.Value, MINLEN = (double)len.Value, HIGRAD = (double)hi.Value
            }, "btnErase", "btnMark", "btnCancel");
            base.OnLoad(e);
        }
    }

    /// <summary>GOPLL: the spacing range (MIN, MAX) neighbouring lines should keep.</summary>
    public partial class PARALLELISM : Form
    {
        public PARALLELISM() { Name = "PARALLELISM"; }

        protected override void OnLoad(EventArgs e)
        {
            var min = LabelledDialog.Number(this, "nrMin", "PLL_01", "9", 0, 100000, 2);
            var max = LabelledDialog.Number(this, "nrMax", "PLL_02", "11", 0, 100000, 2);
            LabelledDialog.Buttons(this, code => AGENGINE._parallelismRet = new PARALLELISM_RET { RETURN = code, MIN = (double)min.Value, MAX = (double)max.Value }, "btnOK", "btnCancel");
            base.OnLoad(e);
        }
    }

    /// <summary>GOMIN: the smallest distance lines may keep, and whether the stretches nearer than it are cut (else marked).</summary>
    public partial class TOOCLOSE : Form
    {
        public TOOCLOSE() { Name = "TOOCLOSE"; }

        protected override void OnLoad(EventArgs e)
        {
            var dist = LabelledDialog.Number(this, "nrDistance", "TOC_01", "1.5", 0.01m, 100000, 2);
            var cut = LabelledDialog.Check(this, "chkCutSegments", "TOC_02", false);
            LabelledDialog.Buttons(this, code => AGENGINE._toocloseRet = new TOOCLOSE_RET { RETURN = code, DISTANCE = (double)dist.Value, CUTSEGMENTS = cut.Checked }, "btnOK", "btnCancel");
            base.OnLoad(e);
        }
    }

    /// <summary>GOTRM: RETURN and TIPO 1 discard the lines' parts inside the outlines, 2 keep only those.</summary>
    public partial class TRIM : Form
    {
        public TRIM() { Name = "TRIM"; }

        protected override void OnLoad(EventArgs e)
        {
            LabelledDialog.Buttons(this, code => AGENGINE._trimRet = new TRIM_RET { RETURN = code, TIPO = code }, "btnOutside", "btnInside", "btnCancel");
            base.OnLoad(e);
        }
    }

    public class ADHERE_RET
    {
        public int RETURN;
        public double DMAX;
    }

    public class BREAK_RET
    {
        public int RETURN;
        public string Criterio;
        public double Distancia;
        public int Vertices;
        public double Angulo;
        public string Round;
    }

    public class CONNECT_RET
    {
        public int RETURN;
        public double ConnectEsp;
        public double ConnectAng;
        public bool Apagar;
    }

    public class FIXLINES_RET
    {
        public int RETURN;
        public double ANGLE;
    }

    public class MIDLINES_RET
    {
        public int RETURN;
        public double DIST;
    }

    public class OVERLAP_RET
    {
        public int RETURN;
        public double TOLPTS;
        public double TOLLIN;
        public double TOLPOL;
        public double MINLEN;
        public double HIGRAD;
    }

    public class PARALLELISM_RET
    {
        public int RETURN;
        public double MIN;
        public double MAX;
    }

    public class TOOCLOSE_RET
    {
        public int RETURN;
        public double DISTANCE;
        public bool CUTSEGMENTS;
    }

    public class TRIM_RET
    {
        public int RETURN;
        public int TIPO;
    }
}
