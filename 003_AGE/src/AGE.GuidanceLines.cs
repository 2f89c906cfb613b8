// Guidance-line generation: engine members, dialogs, result holders and AUTOCAD helpers.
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
using NetTopologySuite.Algorithm;
using Orientation = NetTopologySuite.Algorithm.Orientation;
using NetTopologySuite.Operation.Buffer;
using Coordinate = NetTopologySuite.Geometries.Coordinate;
using Point = NetTopologySuite.Geometries.Point;
using Polyline = Autodesk.AutoCAD.DatabaseServices.Polyline;

namespace AGE
{
    public static partial class AGENGINE
    {
        public static BREAXTEND_RET _breaxtendRet = new BREAXTEND_RET();
        public static FURROWS_RET _furrowsRet = new FURROWS_RET();
        public static OPTIMIZATION_RET _optimizationRet = new OPTIMIZATION_RET();
        public static PIVOT_RET _pivotRet = new PIVOT_RET();
        public static PIVOTLINES_RET _pivotlinesRet = new PIVOTLINES_RET();
        public static List<Coordinate> AGE_OPTIMIZE_LIMITS;

        static readonly GeometryFactory LineFactory = new GeometryFactory();

        // Linear parts of a geometry (lines, or the rings of polygons) as coordinate lists.
        static List<List<Coordinate>> LinearParts(Geometry g)
        {
            var res = new List<List<Coordinate>>();
            for (int i = 0; i < g.NumGeometries; i++)
            {
                var p = g.GetGeometryN(i);
                if (p is Polygon pg)
                {
                    res.Add(pg.ExteriorRing.Coordinates.Select(c => new Coordinate(c.X, c.Y)).ToList());
                    foreach (var h in pg.InteriorRings) res.Add(h.Coordinates.Select(c => new Coordinate(c.X, c.Y)).ToList());
                }
                else if (p is LineString && !p.IsEmpty) res.Add(p.Coordinates.Select(c => new Coordinate(c.X, c.Y)).ToList());
            }
            return res;
        }

        static Polygon ClosedPolygon(List<Coordinate> ring)
        {
            var pts = ring.Select(c => new Coordinate(c.X, c.Y)).ToList();
            if (!pts[0].Equals2D(pts[pts.Count - 1])) pts.Add(pts[0].Copy());
            return LineFactory.CreatePolygon(pts.ToArray());
        }

        // The line offset by dist, positive to the left of travel (NetTopologySuite's sign).
        internal static List<Coordinate> OffsetLine(List<Coordinate> line, double dist, bool round)
        {
            if (dist == 0) return line.Select(c => new Coordinate(c.X, c.Y)).ToList();
            var prm = new BufferParameters { EndCapStyle = EndCapStyle.Flat, JoinStyle = round ? JoinStyle.Round : JoinStyle.Mitre, IsSingleSided = true };
            return new OffsetCurve(AGE_LINESTRING(line), dist, prm).GetCurve().Coordinates.Select(c => new Coordinate(c.X, c.Y)).ToList();
        }

        // +1 when p lies left of the line's nearest segment, -1 right.
        static int SideOf(List<Coordinate> line, Coordinate p)
        {
            int best = 0; double d = double.MaxValue;
            for (int i = 0; i + 1 < line.Count; i++)
            {
                double s = new LineSegment(line[i], line[i + 1]).Distance(p);
                if (s < d) { d = s; best = i; }
            }
            return Orientation.Index(line[best], line[best + 1], p) == OrientationIndex.Left ? 1 : -1;
        }

        // A line lengthened at both ends by ext along its end segments.
        static List<Coordinate> ExtendEnds(List<Coordinate> line, double ext)
        {
            var res = line.Select(c => new Coordinate(c.X, c.Y)).ToList();
            if (res.Count < 2 || ext == 0) return res;
            res[0] = PolarPoint(res[0], angpts(res[1], res[0]), ext);
            int n = res.Count - 1;
            res[n] = PolarPoint(res[n], angpts(res[n - 1], res[n]), ext);
            return res;
        }

        /// <summary>A circle as a closed list of vertices every stepDeg degrees; none for a radius or step not above zero.</summary>
        public static List<Coordinate> AGE_CIRCLE(Coordinate centre, double r, double stepDeg)
        {
            var res = new List<Coordinate>();
            if (r <= 0 || stepDeg <= 0) return res;
            int n = (int)Math.Ceiling(360.0 / stepDeg);
            for (int i = 0; i < n; i++) res.Add(PolarPoint(centre, 2 * Math.PI * i / n, r));
            res.Add(res[0].Copy());
            return res;
        }

        /// <summary>The segment a-b with a vertex every step from a (b last); a and b alone when step is not above zero.</summary>
        public static List<Coordinate> AGE_SUBDIVIDE(Coordinate a, Coordinate b, double step)
        {
            var res = new List<Coordinate> { new Coordinate(a.X, a.Y) };
            double len = a.Distance(b), ang = angpts(a, b);
            if (step > 0) for (double d = step; d < len - 1e-9; d += step) res.Add(PolarPoint(a, ang, d));
            res.Add(new Coordinate(b.X, b.Y));
            return res;
        }

        /// <summary>
        /// The track of an implement towed at hitch behind a receiver that drives along path: the receiver moves by step,
        /// and the implement is pulled toward it, staying hitch away (a tractrix). It starts hitch behind the first vertex.
        /// </summary>
        public static List<Coordinate> AGE_HINGED_PATH(List<Coordinate> path, double hitch, double step)
        {
            var res = new List<Coordinate>();
            if (path.Count < 2) return res;
            var imp = PolarPoint(path[0], angpts(path[1], path[0]), hitch);
            res.Add(imp);
            for (int i = 0; i + 1 < path.Count; i++)
                foreach (var t in AGE_SUBDIVIDE(path[i], path[i + 1], step).Skip(1))
                {
                    if (t.Distance(imp) > 0) imp = PolarPoint(t, angpts(t, imp), hitch);
                    res.Add(imp);
                }
            return res;
        }

        /// <summary>Per area: true when none of the covered probe points lies in it (an area still to be worked).</summary>
        public static List<bool> AGE_INDEX_EMPTY_COVERED(List<Coordinate> covered, List<List<Coordinate>> areas)
        {
            var res = new List<bool>();
            foreach (var a in areas)
            {
                var pg = ClosedPolygon(a);
                res.Add(!covered.Any(c => pg.Covers(LineFactory.CreatePoint(c))));
            }
            return res;
        }

        /// <summary>The outline broken at corners turning more than minAng degrees; pieces shorter than minLen are dropped, the rest lengthened by ext at both ends.</summary>
        public static List<List<Coordinate>> AGE_EXTEND_HEADLANDS(List<Coordinate> outline, double minAng, double minLen, double ext)
        {
            var res = new List<List<Coordinate>>();
            if (outline.Count < 2) return res;
            foreach (var piece in AGE_BREAK_BYANGLE(outline, minAng))
                if (piece.Count > 1 && AGE_LINESTRING(piece).Length >= minLen) res.Add(ExtendEnds(piece, ext));
            return res;
        }

        /// <summary>The outline broken at the points on it nearest the picked ones, each piece lengthened by ext at both ends.</summary>
        public static List<List<Coordinate>> AGE_EXTEND_HEADLANDS_AT_POINTS(List<Coordinate> outline, List<Coordinate> breakPts, double ext)
        {
            var res = new List<List<Coordinate>>();
            if (outline.Count < 2) return res;
            var ls = AGE_LINESTRING(outline);
            var lil = new NetTopologySuite.LinearReferencing.LengthIndexedLine(ls);
            var cuts = breakPts.Select(p => lil.Project(p)).Concat(new[] { 0.0, ls.Length }).Distinct().OrderBy(d => d).ToList();
            for (int i = 0; i + 1 < cuts.Count; i++)
                if (cuts[i + 1] - cuts[i] > 1e-9)
                    res.Add(ExtendEnds(lil.ExtractLine(cuts[i], cuts[i + 1]).Coordinates.ToList(), ext));
            return res;
        }

        /// <summary>
        /// Guidelines over the boundary limits parallel to its edge itemSel (from vertex itemSel to the next), spacing spc,
        /// the first half a spacing inside that edge; each returned as its two ends.
        /// </summary>
        public static List<List<Coordinate>> AGE_OPTIMIZE_COVER(List<Coordinate> limits, int itemSel, double spc)
        {
            var res = new List<List<Coordinate>>();
            if (limits == null || limits.Count < 3 || spc <= 0) return res;
            var pg = ClosedPolygon(limits);
            var ring = pg.ExteriorRing.Coordinates;
            int i = Math.Max(0, Math.Min(itemSel, ring.Length - 2));
            Coordinate a = ring[i], b = ring[i + 1];
            double ang = angpts(a, b), diag = pg.EnvelopeInternal.Diameter;
            int side = Orientation.Index(a, b, pg.InteriorPoint.Coordinate) == OrientationIndex.Left ? 1 : -1;
            for (double d = spc / 2; d <= diag; d += spc)
            {
                var p = PolarPoint(a, ang + side * Math.PI / 2, d);
                var line = LineFactory.CreateLineString(new[] { PolarPoint(p, ang, -diag), PolarPoint(p, ang, 2 * diag) });
                foreach (var part in LinearParts(pg.Intersection(line)))
                    res.Add(new List<Coordinate> { part[0], part[part.Count - 1] });
            }
            return res;
        }

        /// <summary>The one-sided offset of the base line toward the picked point, as far as that point lies from the line.</summary>
        public static List<Coordinate> AGK_CVR_SBUFFER(LineString line, Coordinate sidePt)
        {
            var pts = line.Coordinates.ToList();
            return OffsetLine(pts, SideOf(pts, sidePt) * line.Distance(LineFactory.CreatePoint(sidePt)), false);
        }

        static List<Coordinate> _agkCoverBase;
        static Geometry _agkCoverBuffer;

        /// <summary>Keeps the base line and its coverage buffer (n each side) for AGK_FURROWS: furrows that buffer covers are not drawn again.</summary>
        public static void AGK_COVER_OFFSET(CoordinateList baseLine, int n)
        {
            _agkCoverBase = baseLine.Count > 1 ? baseLine.ToList() : null;
            _agkCoverBuffer = _agkCoverBase == null ? null : AGE_LINESTRING(_agkCoverBase).Buffer(n);
        }

        /// <summary>
        /// Fills the smallest guide ring that holds pick with furrows parallel to the offset line, at the spacing between
        /// the offset and the base line kept by AGK_COVER_OFFSET; furrows inside the base's coverage buffer are left out.
        /// </summary>
        public static List<List<Coordinate>> AGK_FURROWS(List<Coordinate> offsetPts, List<List<Coordinate>> guides, Coordinate pick)
        {
            var res = new List<List<Coordinate>>();
            if (offsetPts == null || offsetPts.Count < 2 || _agkCoverBase == null) return res;
            var region = guides.Where(g => g.Count > 3).Select(ClosedPolygon).Where(p => p.IsValid && p.Covers(LineFactory.CreatePoint(pick))).OrderBy(p => p.Area).FirstOrDefault();
            double spc = AGE_LINESTRING(offsetPts).Distance(AGE_LINESTRING(_agkCoverBase));
            if (region == null || spc <= 0) return res;
            int k = (int)Math.Ceiling((region.EnvelopeInternal.Diameter + AGE_LINESTRING(offsetPts).Distance(region)) / spc);
            for (int i = -k; i <= k; i++)
                foreach (var part in LinearParts(region.Intersection(AGE_LINESTRING(OffsetLine(offsetPts, i * spc, false)))))
                    if (part.Count > 1 && !(_agkCoverBuffer?.Covers(AGE_LINESTRING(part)) ?? false)) res.Add(part);
            return res;
        }

        /// <summary>Successive offsets (w apart, both sides) of the line, cut to the field, until none reaches it.</summary>
        public static List<Geometry> AGK_CVR_MBUFFER(MultiPolygon field, LineString line, double w)
        {
            var res = new List<Geometry>();
            if (w <= 0 || line.NumPoints < 2) return res;
            var pts = line.Coordinates.ToList();
            int k = (int)Math.Ceiling((field.EnvelopeInternal.Diameter + line.Distance(field)) / w);
            for (int i = 1; i <= k; i++)
                foreach (int s in new[] { 1, -1 })
                {
                    var g = field.Intersection(AGE_LINESTRING(OffsetLine(pts, s * i * w, false)));
                    if (!g.IsEmpty) res.Add(g);
                }
            return res;
        }

        /// <summary>n crop lines per guideline, k * spc to its right (k = 1..n), rounded corners with round; cut to the covered outlines when there are any.</summary>
        public static List<List<Coordinate>> AGE_CROP_LINES(List<List<Coordinate>> guides, List<List<Coordinate>> cover, int n, double spc, bool round)
        {
            var res = new List<List<Coordinate>>();
            Geometry area = cover.Count > 0 ? LineFactory.BuildGeometry(cover.Select(ClosedPolygon).Select(p => p.Buffer(0)).ToList()).Union() : null;
            foreach (var g in guides.Where(g => g.Count > 1))
                for (int k = 1; k <= n; k++)
                {
                    var off = OffsetLine(g, -k * spc, round);
                    if (off.Count < 2) continue;
                    if (area == null) res.Add(off);
                    else res.AddRange(LinearParts(area.Intersection(AGE_LINESTRING(off))));
                }
            return res;
        }

        /// <summary>
        /// nLin headland passes inside each field, the k-th (k - 1/2) * spc in from the edge (rounded corners with round);
        /// with withCrop, qtdCrop crop rings every spcCrop in from the edge inside the headland band. Also gives the inner
        /// field left after the band and the band itself (covered).
        /// </summary>
        public static (List<List<Coordinate>> guides, List<List<Coordinate>> crop, List<List<Coordinate>> inner, List<List<Coordinate>> covered) AGE_HEADLANDS(List<List<Coordinate>> fields, int nLin, double spc, bool withCrop, double qtdCrop, double spcCrop, bool round)
        {
            var guides = new List<List<Coordinate>>(); var crop = new List<List<Coordinate>>();
            var inner = new List<List<Coordinate>>(); var covered = new List<List<Coordinate>>();
            var prm = new BufferParameters { JoinStyle = round ? JoinStyle.Round : JoinStyle.Mitre };
            foreach (var f in fields.Where(f => f.Count > 3))
            {
                var pg = ClosedPolygon(f).Buffer(0);
                for (int k = 1; k <= nLin; k++) guides.AddRange(LinearParts(pg.Buffer(-(k - 0.5) * spc, prm)));
                if (withCrop)
                    for (int k = 1; k <= (int)qtdCrop && k * spcCrop <= nLin * spc; k++) crop.AddRange(LinearParts(pg.Buffer(-k * spcCrop, prm)));
                var inside = pg.Buffer(-nLin * spc, prm);
                inner.AddRange(LinearParts(inside));
                covered.AddRange(LinearParts(pg.Difference(inside)));
            }
            return (guides, crop, inner, covered);
        }

        /// <summary>
        /// Joins the closed headland loops the start-end segment crosses into one path: each loop is opened where the
        /// segment crosses it and run once round, in the order met from the start, and the next begins where the
        /// segment crosses it (the transition).
        /// </summary>
        public static List<List<Coordinate>> AGE_HEADLAND_TRANSITION(List<List<Coordinate>> loops, List<Coordinate> startEnd)
        {
            var res = new List<List<Coordinate>>();
            if (startEnd.Count < 2) return res;
            var fence = AGE_LINESTRING(startEnd.Take(2));
            var path = new List<Coordinate>();
            var met = new List<(double t, List<Coordinate> ring, double at)>();
            foreach (var loop in loops.Where(l => l.Count > 3))
            {
                var ls = AGE_LINESTRING(loop);
                var x = ls.Intersection(fence).Coordinates.OrderBy(c => c.Distance(startEnd[0])).FirstOrDefault();
                if (x != null) met.Add((x.Distance(startEnd[0]), loop, new NetTopologySuite.LinearReferencing.LengthIndexedLine(ls).Project(x)));
            }
            foreach (var m in met.OrderBy(m => m.t))
            {
                var ls = AGE_LINESTRING(m.ring);
                var lil = new NetTopologySuite.LinearReferencing.LengthIndexedLine(ls);
                path.AddRange(lil.ExtractLine(m.at, ls.Length).Coordinates);
                path.AddRange(lil.ExtractLine(0, m.at).Coordinates.Skip(1));
            }
            if (path.Count > 1) res.Add(path.Select(c => new Coordinate(c.X, c.Y)).ToList());
            return res;
        }

        // The line with each stretch inside zone replaced by the zone's boundary between its entry and exit, on the
        // side of pick (or the shorter way round without one); cut at the zone when detour is false.
        static List<List<Coordinate>> DetourZone(Polygon zone, List<Coordinate> line, bool detour, Coordinate pick)
        {
            var ls = AGE_LINESTRING(line);
            if (!ls.Intersects(zone)) return new List<List<Coordinate>> { line };
            var outside = LinearParts(ls.Difference(zone));
            if (!detour || outside.Count < 2) return outside;
            var ring = (LineString)zone.ExteriorRing;
            var lil = new NetTopologySuite.LinearReferencing.LengthIndexedLine(ring);
            var path = new List<Coordinate>(outside[0]);
            for (int i = 1; i < outside.Count; i++)
            {
                double a = lil.Project(path[path.Count - 1]), b = lil.Project(outside[i][0]);
                var one = a <= b ? lil.ExtractLine(a, b).Coordinates.ToList() : Enumerable.Reverse(lil.ExtractLine(b, a).Coordinates).ToList();
                var other = (a <= b ? lil.ExtractLine(b, ring.Length).Coordinates.Concat(lil.ExtractLine(0, a).Coordinates.Skip(1))
                                    : lil.ExtractLine(a, ring.Length).Coordinates.Concat(lil.ExtractLine(0, b).Coordinates.Skip(1))).ToList();
                if (a <= b) other.Reverse();
                bool usePick = pick != null && (pick.X != 0 || pick.Y != 0);
                double s1 = usePick ? AGE_LINESTRING(one).Distance(LineFactory.CreatePoint(pick)) : AGE_LINESTRING(one).Length;
                double s2 = usePick ? AGE_LINESTRING(other).Distance(LineFactory.CreatePoint(pick)) : AGE_LINESTRING(other).Length;
                path.AddRange((s1 <= s2 ? one : other).Skip(1));
                path.AddRange(outside[i].Skip(1));
            }
            return new List<List<Coordinate>> { path.Select(c => new Coordinate(c.X, c.Y)).ToList() };
        }

        /// <summary>
        /// Guide and crop lines rerouted round each obstacle ring kept afa clear, its concave corners filled to radius r:
        /// with back (go round) they run round it, on pick's side or the shorter way when pick is (0,0); else with inter
        /// (interrupt) they stop at it; with neither they stay as they are.
        /// </summary>
        public static (List<List<Coordinate>> guides, List<List<Coordinate>> crop) AGE_OBSTACLES(List<List<Coordinate>> fields, List<List<Coordinate>> guides, List<List<Coordinate>> crop, double afa, double r, bool inter, bool back, Coordinate pick)
        {
            foreach (var f in fields.Where(f => f.Count > 3 && (inter || back)))
            {
                var zone = ClosedPolygon(f).Buffer(afa).Buffer(r).Buffer(-r) as Polygon;
                if (zone == null) continue;
                guides = guides.SelectMany(g => DetourZone(zone, g, back, pick)).Where(g => g.Count > 1).ToList();
                crop = crop.SelectMany(g => DetourZone(zone, g, back, pick)).Where(g => g.Count > 1).ToList();
            }
            return (guides, crop);
        }

        /// <summary>The path's detour round the obstacle kept r clear (on pick's side) and the points where the path meets that clearance.</summary>
        public static (List<List<Coordinate>> axes, List<Coordinate> impacts) AGE_OBSTACLES_EXTRA(List<Coordinate> obstacleRing, List<Coordinate> path, double r, Coordinate pick)
        {
            var zone = ClosedPolygon(obstacleRing).Buffer(r) as Polygon;
            if (zone == null || path.Count < 2) return (new List<List<Coordinate>>(), new List<Coordinate>());
            var impacts = AGE_LINESTRING(path).Intersection(zone.ExteriorRing).Coordinates.Select(c => new Coordinate(c.X, c.Y)).ToList();
            return (DetourZone(zone, path, true, pick), impacts);
        }

        /// <summary>
        /// Centre-pivot lines. C: circles every espLin from rCen out to rExt; L: lines at angLin degrees every espLin
        /// inside the circle of rExt; M (harvest patch): the circles of C, the crop ring recuo inside rExt. Vertices
        /// every espVer. With carr, the road of width largCarr at angCarr degrees from the centre is cut out. Crop
        /// lines: the field outline (circle of rExt less the road, recuo inside for M).
        /// </summary>
        public static (List<List<Coordinate>> LGUIDELINES, List<List<Coordinate>> LCROPLINES) AGE_PIVOT(string tipo, Coordinate centre, double rExt, double rCen, double espLin, double espVer, double angLin, bool carr, double angCarr, double largCarr, int recuo)
        {
            var guides = new List<List<Coordinate>>(); var crop = new List<List<Coordinate>>();
            if (rExt <= 0 || espLin <= 0) return (guides, crop);
            double step(double r) => espVer > 0 ? Math.Min(10, espVer / r * 180 / Math.PI) : 5;
            Geometry road = null;
            if (carr)
            {
                double a = angCarr * Math.PI / 180;
                var c0 = PolarPoint(centre, a + Math.PI / 2, largCarr / 2); var c1 = PolarPoint(centre, a - Math.PI / 2, largCarr / 2);
                road = LineFactory.CreatePolygon(new[] { c0, PolarPoint(c0, a, 2 * rExt), PolarPoint(c1, a, 2 * rExt), c1, c0.Copy() });
            }
            var lines = new List<LineString>();
            if (tipo == "L")
            {
                double a = angLin * Math.PI / 180;
                for (double d = -rExt + espLin / 2; d < rExt; d += espLin)
                {
                    double h = Math.Sqrt(rExt * rExt - d * d);
                    var m = PolarPoint(centre, a + Math.PI / 2, d);
                    lines.Add(AGE_LINESTRING(AGE_SUBDIVIDE(PolarPoint(m, a, -h), PolarPoint(m, a, h), espVer)));
                }
            }
            else
                for (double r = rCen > 0 ? rCen : espLin; r <= rExt + 1e-9; r += espLin) lines.Add(AGE_LINESTRING(AGE_CIRCLE(centre, r, step(r))));
            foreach (var l in lines) guides.AddRange(LinearParts(road == null ? l : l.Difference(road)));
            double rOut = tipo == "M" ? rExt - recuo : rExt;
            Geometry field = AGE_LINESTRING(AGE_CIRCLE(centre, rOut, step(rOut))).Factory.CreatePolygon(AGE_CIRCLE(centre, rOut, step(rOut)).ToArray());
            if (road != null) field = field.Difference(road);
            for (int i = 0; i < field.NumGeometries; i++) crop.Add(((Polygon)field.GetGeometryN(i)).ExteriorRing.Coordinates.Select(c => new Coordinate(c.X, c.Y)).ToList());
            return (guides, crop);
        }
    }

    public partial class AUTOCAD
    {
        /// <summary>
        /// Furrows (k60FUR 1): the field (a closed polyline) and its guide line are picked, then each click inside the
        /// field fills it with furrows furrowSpc apart parallel to the guide (AGK_FURROWS), vertices thinned to
        /// minVertSpc, drawn on the guideline layer; with cropIncl, cropQtd crop lines cropSpc apart per furrow
        /// (AGE_CROP_LINES) on the crop layer. With confirm, each fill is drawn only after a Yes.
        /// </summary>
        public void furrowing_area(double furrowSpc, bool cropIncl, int cropQtd, double cropSpc, double minVertSpc, bool round, double carrSpc, bool confirm, int? alignment, bool adjOnly)
        {
            Document doc = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument;
            var ed = doc.Editor;
            Cria_Layer(AGENGINE.LAY_GUIDELINES, AGENGINE.RGB_GUIDELINES);
            Cria_Layer(AGENGINE.LAY_CROPLINES, AGENGINE.RGB_CROPLINES);
            List<Coordinate> field = PickPolyline(doc, "\nSelect the field: ", true), guide = field == null ? null : PickPolyline(doc, "\nSelect the guide line: ", false);
            if (guide == null || furrowSpc <= 0) return;
            AGENGINE.AGK_COVER_OFFSET(new CoordinateList(guide.ToArray()), 0);
            var offset = AGENGINE.OffsetLine(guide, furrowSpc, true);
            var opt = new Autodesk.AutoCAD.EditorInput.PromptPointOptions("\nClick inside the field: ") { AllowNone = true };
            for (var pr = ed.GetPoint(opt); pr.Status == Autodesk.AutoCAD.EditorInput.PromptStatus.OK; pr = ed.GetPoint(opt))
            {
                var furrows = AGENGINE.AGK_FURROWS(offset, new List<List<Coordinate>> { field }, new Coordinate(pr.Value.X, pr.Value.Y))
                    .Select(f => ThinVertices(f, minVertSpc)).ToList();
                if (confirm && ed.GetKeywords("\nDraw " + furrows.Count + " furrows? [Yes/No]", "Yes", "No").StringResult != "Yes") continue;
                foreach (var f in furrows) CriaPlineLayer(f, AGENGINE.LAY_GUIDELINES, 0, false, 0);
                if (cropIncl)
                    foreach (var c in AGENGINE.AGE_CROP_LINES(furrows, new List<List<Coordinate>> { field }, cropQtd, cropSpc, round))
                        CriaPlineLayer(c, AGENGINE.LAY_CROPLINES, 0, false, 0);
            }
        }

        // Drops the vertices closer than min to the last one kept; both ends stay.
        static List<Coordinate> ThinVertices(List<Coordinate> line, double min)
        {
            var res = new List<Coordinate> { line[0] };
            for (int i = 1; i < line.Count - 1; i++) if (line[i].Distance(res[res.Count - 1]) >= min) res.Add(line[i]);
            if (line.Count > 1) res.Add(line[line.Count - 1]);
            return res;
        }

        // One polyline picked by the user, as its vertices (closed: the first repeated); null when none is picked.
        static List<Coordinate> PickPolyline(Document doc, string msg, bool closed)
        {
            var res = doc.Editor.GetEntity(msg);
            if (res.Status != Autodesk.AutoCAD.EditorInput.PromptStatus.OK) return null;
            using (var tr = doc.Database.TransactionManager.StartTransaction())
            {
                var pl = tr.GetObject(res.ObjectId, OpenMode.ForRead) as Polyline;
                if (pl == null || pl.NumberOfVertices < 2) return null;
                var pts = Enumerable.Range(0, pl.NumberOfVertices).Select(v => new Coordinate(pl.GetPoint2dAt(v).X, pl.GetPoint2dAt(v).Y)).ToList();
                if (closed) pts.Add(pts[0].Copy());
                return pts;
            }
        }
    }

    // Builds the guidance-line dialogs: one row per value (caption through I18n as "@<FORM>_<control>", value kept under its key
    // with AGE_GETKEY/AGE_SETKEY) and a row of buttons; closing without one of them leaves the result's RETURN 0.
    static class GuidanceDialogBuilder
    {
        static readonly System.Globalization.CultureInfo INV = System.Globalization.CultureInfo.InvariantCulture;

        static T Row<T>(Form f, string name, T ctl) where T : Control
        {
            int y = 10 + 28 * (f.Controls.Count / 2);
            f.Controls.Add(new Label { Name = "lbl" + name, Text = AGK_Translation_Loader.I18n.TXT("@" + f.GetType().Name + "_" + name), Left = 10, Top = y + 3, Width = 200 });
            ctl.Name = name; ctl.Left = 215; ctl.Top = y; ctl.Width = 140;
            f.Controls.Add(ctl);
            f.ClientSize = new Size(370, y + 80);
            return ctl;
        }

        public static NumericUpDown Num(Form f, string name, string key, string dflt, int decimals = 2, decimal max = 100000)
        {
            var n = Row(f, name, new NumericUpDown { DecimalPlaces = decimals, Minimum = decimals == 0 ? 0 : -max, Maximum = max });
            n.Value = Math.Max(n.Minimum, Math.Min(n.Maximum, Convert.ToDecimal(AGENGINE.AGE_GETKEY(key, dflt), INV)));
            n.ValueChanged += (s, e) => AGENGINE.AGE_SETKEY(key, n.Value.ToString("0.00", INV));
            return n;
        }

        public static CheckBox Chk(Form f, string name, string key)
        {
            var c = Row(f, name, new CheckBox { Checked = AGENGINE.AGE_GETKEY(key, "0") == "1" });
            c.CheckedChanged += (s, e) => AGENGINE.AGE_SETKEY(key, c.Checked ? "1" : "0");
            return c;
        }

        public static TextBox Txt(Form f, string name, string key, string dflt)
        {
            var t = Row(f, name, new TextBox { Text = AGENGINE.AGE_GETKEY(key, dflt) });
            t.TextChanged += (s, e) => AGENGINE.AGE_SETKEY(key, t.Text);
            return t;
        }

        public static ComboBox Combo(Form f, string name, IEnumerable<string> items, int selected)
        {
            var c = Row(f, name, new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList });
            c.Items.AddRange(items.Cast<object>().ToArray());
            if (c.Items.Count > 0) c.SelectedIndex = Math.Max(0, Math.Min(selected, c.Items.Count - 1));
            return c;
        }

        // The dialog's buttons, left to right: each named one runs its action and closes with OK; btnClose cancels.
        public static void Buttons(Form f, params (string name, Action ok)[] buttons)
        {
            int x = 10, y = f.ClientSize.Height - 40;
            foreach (var (name, ok) in buttons.Concat(new (string, Action)[] { ("btnClose", null) }))
            {
                var b = new Button { Name = name, Text = AGK_Translation_Loader.I18n.TXT("@" + f.GetType().Name + "_" + name), Left = x, Top = y, Width = 85 };
                b.Click += (s, e) => { ok?.Invoke(); f.DialogResult = ok == null ? DialogResult.Cancel : DialogResult.OK; f.Close(); };
                f.Controls.Add(b);
                if (ok == null) f.CancelButton = b;
                x += 90;
            }
            f.ClientSize = new Size(Math.Max(370, x), f.ClientSize.Height);
            f.Text = AGK_Translation_Loader.I18n.TXT("@" + f.GetType().Name + "_" + f.GetType().Name);
            f.FormBorderStyle = FormBorderStyle.FixedDialog;
            f.StartPosition = FormStartPosition.CenterScreen;
        }

        public static double D(NumericUpDown n) => Convert.ToDouble(n.Value);
    }

    /// <summary>GOBRX: break the outlines by angle (RETURN 1, with MINANG and MINLEN) or at picked points (2), ends extended by MEDEXT.</summary>
    public partial class BREAXTEND : Form
    {
        protected override void OnLoad(EventArgs e)
        {
            AGENGINE._breaxtendRet = new BREAXTEND_RET { RETURN = 0 };
            var ang = GuidanceDialogBuilder.Num(this, "nrMinAng", "BRX_01", "30");
            var len = GuidanceDialogBuilder.Num(this, "nrMinLen", "BRX_02", "10");
            var ext = GuidanceDialogBuilder.Num(this, "nrMedExt", "BRX_03", "5");
            Action ret(int r) => () => AGENGINE._breaxtendRet = new BREAXTEND_RET { RETURN = r, MINANG = GuidanceDialogBuilder.D(ang), MINLEN = GuidanceDialogBuilder.D(len), MEDEXT = GuidanceDialogBuilder.D(ext) };
            GuidanceDialogBuilder.Buttons(this, ("btnAngle", ret(1)), ("btnPoints", ret(2)));
            base.OnLoad(e);
        }
    }

    /// <summary>k60FUR: furrows (RETURN 1), crop lines (2) or headlands (3) with the values shown.</summary>
    public partial class FURROWS : Form
    {
        protected override void OnLoad(EventArgs e)
        {
            AGENGINE._furrowsRet = new FURROWS_RET { RETURN = 0 };
            var spc = GuidanceDialogBuilder.Num(this, "nrFurrowsSpc", "FUR_01", "3");
            var crop = GuidanceDialogBuilder.Chk(this, "chkCropIncluded", "FUR_02");
            var qtd = GuidanceDialogBuilder.Num(this, "nrCropQtdLin", "FUR_03", "2", 0);
            var cspc = GuidanceDialogBuilder.Num(this, "nrCropSpc", "FUR_04", "1.5");
            var vert = GuidanceDialogBuilder.Num(this, "nrMinVertSpc", "FUR_05", "1");
            var round = GuidanceDialogBuilder.Chk(this, "chkRound", "FUR_06");
            var carr = GuidanceDialogBuilder.Num(this, "nrCarrSpc", "FUR_07", "0");
            var conf = GuidanceDialogBuilder.Chk(this, "chkConfirm", "FUR_08");
            var align = GuidanceDialogBuilder.Num(this, "nrAlignment", "FUR_09", "0", 0);
            var adj = GuidanceDialogBuilder.Chk(this, "chkAdjOnly", "FUR_10");
            var head = GuidanceDialogBuilder.Num(this, "nrHeadLandsQtdLin", "FUR_11", "2", 0);
            Action ret(int r) => () => AGENGINE._furrowsRet = new FURROWS_RET
            {
                RETURN = r, FurrowsSpc = GuidanceDialogBuilder.D(spc), CropIncluded = crop.Checked, CropQtdLin = (int)qtd.Value, CropSpc = GuidanceDialogBuilder.D(cspc),
                MinVertSpc = GuidanceDialogBuilder.D(vert), Round = round.Checked, CarrSpc = GuidanceDialogBuilder.D(carr), Confirm = conf.Checked,
                Alignment = (int)align.Value, AdjOnly = adj.Checked, HeadLandsQtdLin = (int)head.Value
            };
            GuidanceDialogBuilder.Buttons(this, ("btnFurrows", ret(1)), ("btnCropLines", ret(2)), ("btnHeadlands", ret(3)));
            base.OnLoad(e);
        }
    }

    /// <summary>GOLIN: spacing ESP and vertex step DV of the optimised guidelines; ITEMSEL the boundary edge they follow (the longest at first).</summary>
    public partial class OPTIMIZATION : Form
    {
        public static int ITEMSEL;

        protected override void OnLoad(EventArgs e)
        {
            AGENGINE._optimizationRet = new OPTIMIZATION_RET { RETURN = 0 };
            var lim = AGENGINE.AGE_OPTIMIZE_LIMITS ?? new List<Coordinate>();
            var edges = Enumerable.Range(0, Math.Max(0, lim.Count - 1)).Select(i => lim[i].Distance(lim[i + 1])).ToList();
            var edge = GuidanceDialogBuilder.Combo(this, "cmbEdge", edges.Select((d, i) => (i + 1) + ": " + d.ToString("0.00", System.Globalization.CultureInfo.InvariantCulture)), edges.Count == 0 ? 0 : edges.IndexOf(edges.Max()));
            var esp = GuidanceDialogBuilder.Num(this, "nrEsp", "OPT_01", "3");
            var dv = GuidanceDialogBuilder.Num(this, "nrDv", "OPT_02", "10");
            GuidanceDialogBuilder.Buttons(this, ("btnOk", () =>
            {
                ITEMSEL = Math.Max(0, edge.SelectedIndex);
                AGENGINE._optimizationRet = new OPTIMIZATION_RET { RETURN = 1, ESP = GuidanceDialogBuilder.D(esp), DV = GuidanceDialogBuilder.D(dv) };
            }));
            base.OnLoad(e);
        }
    }

    /// <summary>GORDD: the radii of the wheel-track circles, comma-separated.</summary>
    public partial class PIVOT : Form
    {
        protected override void OnLoad(EventArgs e)
        {
            AGENGINE._pivotRet = new PIVOT_RET { RETURN = 0 };
            var rod = GuidanceDialogBuilder.Txt(this, "txtRodados", "PIV_01", "");
            GuidanceDialogBuilder.Buttons(this, ("btnOk", () => AGENGINE._pivotRet = new PIVOT_RET { RETURN = 1, RODADOS = rod.Text }));
            base.OnLoad(e);
        }
    }

    /// <summary>GOPIV: the pivot's lines (TIPO C circular, L linear, M harvest patch, R wheel tracks) and their measures; the outer radius starts at the picked one.</summary>
    public partial class PIVOTLINES : Form
    {
        public static Coordinate P_CEN;
        public static Coordinate P_RAD;

        protected override void OnLoad(EventArgs e)
        {
            AGENGINE._pivotlinesRet = new PIVOTLINES_RET { RETURN = 0 };
            var tipos = new[] { "C", "L", "M", "R" };
            var tipo = GuidanceDialogBuilder.Combo(this, "cmbTipo", tipos, Array.IndexOf(tipos, AGENGINE.AGE_GETKEY("PVL_01", "C")));
            tipo.SelectedIndexChanged += (s, a) => AGENGINE.AGE_SETKEY("PVL_01", (string)tipo.SelectedItem);
            var rext = GuidanceDialogBuilder.Num(this, "nrRExterno", "PVL_02", "400");
            if (P_RAD != null && P_CEN != null && (P_RAD.X != 0 || P_RAD.Y != 0)) rext.Value = Math.Min(rext.Maximum, (decimal)Math.Round(P_CEN.Distance(P_RAD), 2));
            var rcen = GuidanceDialogBuilder.Num(this, "nrRCentral", "PVL_03", "10");
            var espLin = GuidanceDialogBuilder.Num(this, "nrEspLin", "PVL_04", "3");
            var espVer = GuidanceDialogBuilder.Num(this, "nrEspVer", "PVL_05", "5");
            var angLin = GuidanceDialogBuilder.Num(this, "nrAngLin", "PVL_06", "0");
            var temCarr = GuidanceDialogBuilder.Chk(this, "chkTemCarr", "PVL_07");
            var angCarr = GuidanceDialogBuilder.Num(this, "nrAngCarr", "PVL_08", "0");
            var largCarr = GuidanceDialogBuilder.Num(this, "nrLargCarr", "PVL_09", "10");
            var recuo = GuidanceDialogBuilder.Num(this, "nrRecuo", "PVL_10", "0", 0);
            var rod = GuidanceDialogBuilder.Txt(this, "txtRodados", "PVL_11", "");
            GuidanceDialogBuilder.Buttons(this, ("btnOk", () => AGENGINE._pivotlinesRet = new PIVOTLINES_RET
            {
                RETURN = 1, TIPO = (string)tipo.SelectedItem, REXTERNO = GuidanceDialogBuilder.D(rext), RCENTRAL = GuidanceDialogBuilder.D(rcen), ESPLIN = GuidanceDialogBuilder.D(espLin),
                ESPVER = GuidanceDialogBuilder.D(espVer), ANGLIN = GuidanceDialogBuilder.D(angLin), TEMCARR = temCarr.Checked, ANGCARR = GuidanceDialogBuilder.D(angCarr),
                LARGCARR = GuidanceDialogBuilder.D(largCarr), RECUO = (int)recuo.Value, RODADOS = rod.Text
            }));
            base.OnLoad(e);
        }
    }

    public class BREAXTEND_RET
    {
        public int RETURN;
        public double MINANG;
        public double MINLEN;
        public double MEDEXT;
    }

    public class FURROWS_RET
    {
        public int RETURN;
        public double FurrowsSpc;
        public bool CropIncluded;
        public int CropQtdLin;
        public double CropSpc;
        public double MinVertSpc;
        public bool Round;
        public double CarrSpc;
        public bool Confirm;
        public int? Alignment;
        public bool AdjOnly;
        public int HeadLandsQtdLin;
    }

    public class OPTIMIZATION_RET
    {
        public int RETURN;
        public double ESP;
        public double DV;
    }

    public class PIVOT_RET
    {
        public int RETURN;
        public string RODADOS;
    }

    public class PIVOTLINES_RET
    {
        public int RETURN;
        public string TIPO;
        public double REXTERNO;
        public double ANGCARR;
        public double LARGCARR;
        public double ESPVER;
        public double ESPLIN;
        public double ANGLIN;
        public double RCENTRAL;
        public int RECUO;
        public bool TEMCARR;
        public string RODADOS;
    }
}
