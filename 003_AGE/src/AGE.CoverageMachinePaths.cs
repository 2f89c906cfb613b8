// Coverage, as-applied & machine paths: engine members, dialogs, result holders and AUTOCAD helpers.
// Called by GOCOB, GOSOB, GOCVP, GOCVL, GOANI, GOTRK/ZCOR, GOREF, k60DEL, GOTUR and aePisoteio; geometry through NetTopologySuite.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Geometry;
using NetTopologySuite.Geometries;
using NetTopologySuite.LinearReferencing;
using NetTopologySuite.Operation.Buffer;
using NetTopologySuite.Operation.Union;
using Coordinate = NetTopologySuite.Geometries.Coordinate;
using Point = NetTopologySuite.Geometries.Point;
using Polyline = Autodesk.AutoCAD.DatabaseServices.Polyline;

namespace AGE
{
    public static partial class AGENGINE
    {
        public static ANIMATION_RET _animationRet = new ANIMATION_RET();
        public static CVG2LIN_RET _cvg2linRet = new CVG2LIN_RET();
        public static CVG2PTS_RET _cvg2ptsRet = new CVG2PTS_RET();
        public static REFUEL_RET _refuelRet = new REFUEL_RET();
        public static SOBREP_RET _sobrepRet = new SOBREP_RET();
        public static TURNS_RET _turnsRet = new TURNS_RET();

        /// <summary>
        /// The line resampled every spc along its length. With keepEnds the spacing is evened out (length / a whole
        /// number of steps, the nearest to spc) so that both ends stay; otherwise the points run from the start every spc
        /// and the end is dropped unless it falls on a step. A line without length, or spc not positive, comes back as it is.
        /// </summary>
        public static List<Coordinate> AGE_ADJUST_SPACING(List<Coordinate> line, double spc, bool keepEnds)
        {
            if (line.Count < 2 || spc <= 0) return line;
            var ls = AGE_LINESTRING(line);
            double len = ls.Length;
            if (len == 0) return line;
            var li = new LengthIndexedLine(ls);
            int n = keepEnds ? Math.Max(1, (int)Math.Round(len / spc)) : (int)Math.Floor(len / spc + 1e-9);
            double step = keepEnds ? len / n : spc;
            return Enumerable.Range(0, n + 1).Select(i => li.ExtractPoint(Math.Min(len, i * step))).ToList();
        }

        /// <summary>
        /// The field boundary moved inward by afa (the room left for turning), straight edges kept straight: one closed
        /// ring for each piece the offset leaves; none when afa swallows the field or the boundary has no area.
        /// </summary>
        public static List<List<Coordinate>> AGE_AFASTA_BDY(List<Coordinate> boundary, double afa)
        {
            var field = CoverageGeometry.Area(boundary);
            if (field.IsEmpty) return new List<List<Coordinate>>();
            var inner = field.Buffer(-afa, new BufferParameters { JoinStyle = JoinStyle.Mitre, MitreLimit = 10 });
            return CoverageGeometry.Polygons(inner).Select(p => p.ExteriorRing.Coordinates.ToList()).ToList();
        }

        /// <summary>
        /// The frames of the animation: each pass (track) is cut, segment by segment, into pieces no longer than step,
        /// and each piece becomes a rectangle of the working width around it, corners [back left, front left, front
        /// right, back right] (the front edge's middle is where the vehicle stands). When gaps is asked for and an area of
        /// interest (aoi, a ring) is given, sectors are the parts of it that the passes leave uncovered (rings without the
        /// closing point) and pos is the covered area inside it (m²); otherwise both are empty.
        /// </summary>
        public static (List<List<Coordinate>> swaths, List<List<Coordinate>> sectors, double pos) AGE_ANIMATION(List<List<Coordinate>> tracks, List<Coordinate> aoi, double step, double width, bool gaps, bool animate)
        {
            var swaths = new List<List<Coordinate>>();
            double h = width / 2;
            foreach (var track in tracks)
                for (int i = 1; i < track.Count; i++)
                {
                    Coordinate a = track[i - 1], b = track[i];
                    double len = a.Distance(b);
                    if (len == 0) continue;
                    int n = step > 0 ? Math.Max(1, (int)Math.Ceiling(len / step - 1e-9)) : 1;
                    double nx = -(b.Y - a.Y) / len * h, ny = (b.X - a.X) / len * h;
                    for (int k = 0; k < n; k++)
                    {
                        var p0 = new Coordinate(a.X + (b.X - a.X) * k / n, a.Y + (b.Y - a.Y) * k / n);
                        var p1 = new Coordinate(a.X + (b.X - a.X) * (k + 1) / n, a.Y + (b.Y - a.Y) * (k + 1) / n);
                        swaths.Add(new List<Coordinate> { new Coordinate(p0.X + nx, p0.Y + ny), new Coordinate(p1.X + nx, p1.Y + ny), new Coordinate(p1.X - nx, p1.Y - ny), new Coordinate(p0.X - nx, p0.Y - ny) });
                    }
                }
            var sectors = new List<List<Coordinate>>();
            var area = gaps ? CoverageGeometry.Area(aoi) : CoverageGeometry.Factory.CreatePolygon();
            if (area.IsEmpty || width <= 0) return (swaths, sectors, 0);
            var flat = new BufferParameters { EndCapStyle = EndCapStyle.Flat };
            var covered = UnaryUnionOp.Union(tracks.Where(t => t.Count > 1).Select(t => AGE_LINESTRING(t).Buffer(h, flat)).ToList()) ?? CoverageGeometry.Factory.CreatePolygon();
            foreach (var gap in CoverageGeometry.Polygons(area.Difference(covered)).Where(g => g.Area >= 0.01))
                sectors.Add(gap.ExteriorRing.Coordinates.Take(gap.ExteriorRing.NumPoints - 1).ToList());
            return (swaths, sectors, area.Intersection(covered).Area);
        }

        /// <summary>The outline of a strip of the given width along the track, square at its ends (the closing point left out); empty for no width.</summary>
        public static List<Coordinate> AGE_COLOR_TRACK(List<Coordinate> track, double width)
        {
            if (width <= 0 || track.Count < 2) return new List<Coordinate>();
            var strip = CoverageGeometry.Polygons(AGE_LINESTRING(track).Buffer(width / 2, new BufferParameters { EndCapStyle = EndCapStyle.Flat })).OrderByDescending(p => p.Area).FirstOrDefault();
            return strip == null ? new List<Coordinate>() : strip.ExteriorRing.Coordinates.Take(strip.ExteriorRing.NumPoints - 1).ToList();
        }

        /// <summary>
        /// Compares two coverage layers (closed rings): where both covered, where only the first, where neither (the
        /// holes that the two leave inside their joint outline) and where only the second, each with its area (m²). Each
        /// set holds, for every polygon, its shell (counter-clockwise) followed by its holes (clockwise), all closed.
        /// </summary>
        public static (List<List<Coordinate>> both, double, List<List<Coordinate>> only1, double, List<List<Coordinate>> none, double, List<List<Coordinate>> only2, double) AGE_COVEREDAREA(List<List<DotSpatial.Topology.Coordinate>> a, List<List<DotSpatial.Topology.Coordinate>> b, List<string> names)
        {
            Geometry Layer(List<List<DotSpatial.Topology.Coordinate>> rings) =>
                UnaryUnionOp.Union(rings.Select(r => CoverageGeometry.Area(r.Select(c => new Coordinate(c.X, c.Y)).ToList())).Where(g => !g.IsEmpty).ToList()) ?? CoverageGeometry.Factory.CreatePolygon();
            Geometry g1 = Layer(a), g2 = Layer(b);
            Geometry both = g1.Intersection(g2), only1 = g1.Difference(g2), only2 = g2.Difference(g1);
            var holes = CoverageGeometry.Polygons(g1.Union(g2)).SelectMany(p => p.Holes).Select(h => (Geometry)CoverageGeometry.Factory.CreatePolygon(h.Coordinates)).ToList();
            Geometry none = UnaryUnionOp.Union(holes) ?? CoverageGeometry.Factory.CreatePolygon();
            return (CoverageGeometry.Rings(both), both.Area, CoverageGeometry.Rings(only1), only1.Area, CoverageGeometry.Rings(none), none.Area, CoverageGeometry.Rings(only2), only2.Area);
        }

        /// <summary>Whether the route (a line or ring) lies inside the covered outline, its edge included (1 mm tolerance); false without an outline.</summary>
        public static bool AGE_COVERED_CONTAINS(List<Coordinate> covered, List<Coordinate> route)
        {
            var area = CoverageGeometry.Area(covered);
            if (area.IsEmpty || route.Count == 0) return false;
            Geometry r = route.Count == 1 ? (Geometry)CoverageGeometry.Factory.CreatePoint(route[0]) : AGE_LINESTRING(route);
            return area.Buffer(0.001).Covers(r);
        }

        /// <summary>The pieces of the line that lie inside the offset boundaries (rings), in the line's order and direction.</summary>
        public static List<List<Coordinate>> AGE_CUT_LINE(List<Coordinate> line, List<List<Coordinate>> offsets)
        {
            var inside = UnaryUnionOp.Union(offsets.Select(o => CoverageGeometry.Area(o)).Where(g => !g.IsEmpty).ToList());
            if (inside == null || line.Count < 2) return new List<List<Coordinate>>();
            var li = new LengthIndexedLine(AGE_LINESTRING(line));
            var pieces = new List<(double at, List<Coordinate> piece)>();
            foreach (var l in CoverageGeometry.Lines(AGE_LINESTRING(line).Intersection(inside)))
            {
                var c = l.Coordinates.ToList();
                double s = li.Project(c[0]), e = li.Project(c[c.Count - 1]);
                if (s > e) c.Reverse();
                pieces.Add((Math.Min(s, e), c));
            }
            return pieces.OrderBy(p => p.at).Select(p => p.piece).ToList();
        }

        /// <summary>
        /// A centre axis for each coverage polygon (ring): method 0 a straight line along the polygon's length (the long
        /// middle line of its smallest enclosing rectangle, cut to the polygon); method 1 a line through the middles of
        /// the polygon's cross-sections, taken every half of its width along that length, so that it follows a bent strip.
        /// </summary>
        public static List<List<Coordinate>> AGE_CVG2AXS(List<List<Coordinate>> polys, int method)
        {
            var res = new List<List<Coordinate>>();
            foreach (var ring in polys)
            {
                var poly = CoverageGeometry.Area(ring);
                if (poly.IsEmpty) continue;
                var rect = NetTopologySuite.Algorithm.MinimumDiameter.GetMinimumRectangle(poly).Coordinates;
                if (rect.Length < 4) continue;
                // The rectangle's long side gives the direction, its short side the strip's width.
                bool firstLong = rect[0].Distance(rect[1]) >= rect[1].Distance(rect[2]);
                Coordinate s0 = firstLong ? rect[1] : rect[0], s1 = firstLong ? rect[2] : rect[1];   // a short side
                Coordinate l1 = firstLong ? rect[0] : rect[3];                                         // the long side's other end
                double width = s0.Distance(s1), length = s0.Distance(l1);
                if (width == 0 || length == 0) continue;
                double ux = (l1.X - s0.X) / length, uy = (l1.Y - s0.Y) / length;
                var mid = new Coordinate((s0.X + s1.X) / 2, (s0.Y + s1.Y) / 2);
                var axis = new List<Coordinate>();
                if (method == 1)
                {
                    int n = Math.Max(2, (int)Math.Ceiling(length / (width / 2)));
                    for (int i = 0; i <= n; i++)
                    {
                        double t = length * i / n;
                        var c = new Coordinate(mid.X + ux * t, mid.Y + uy * t);
                        var cut = AGE_LINESTRING(new[] { new Coordinate(c.X - (s1.X - s0.X), c.Y - (s1.Y - s0.Y)), new Coordinate(c.X + (s1.X - s0.X), c.Y + (s1.Y - s0.Y)) });
                        var piece = CoverageGeometry.Lines(cut.Intersection(poly)).OrderByDescending(l => l.Length).FirstOrDefault();
                        if (piece != null && piece.Length > 0) axis.Add(piece.Centroid.Coordinate);
                    }
                }
                else
                {
                    var line = AGE_LINESTRING(new[] { mid, new Coordinate(mid.X + ux * length, mid.Y + uy * length) });
                    var piece = CoverageGeometry.Lines(line.Intersection(poly)).OrderByDescending(l => l.Length).FirstOrDefault();
                    if (piece != null) axis.AddRange(piece.Coordinates);
                }
                if (axis.Count > 1) res.Add(axis);
            }
            return res;
        }

        /// <summary>
        /// The shortest stretch of the boundary (a ring) from where lineA ends to either end of lineB, the way round that
        /// is shorter; the ends are the lines' ends brought onto the boundary. Empty when the boundary or a line is missing.
        /// </summary>
        public static List<Coordinate> AGE_GET_SHORTEST_SEGMENT(List<Coordinate> boundary, List<Coordinate> lineA, List<Coordinate> lineB)
        {
            var area = CoverageGeometry.Area(boundary);
            if (area.IsEmpty || lineA.Count == 0 || lineB.Count == 0) return new List<Coordinate>();
            var ring = CoverageGeometry.Polygons(area).OrderByDescending(p => p.Area).First().ExteriorRing;
            var li = new LengthIndexedLine(ring);
            double len = ring.Length, sA = li.Project(lineA.Last());
            double best = double.MaxValue, sEnd = 0;
            bool forward = true;
            foreach (var end in new[] { lineB.First(), lineB.Last() })
            {
                double sE = li.Project(end), fwd = sE >= sA ? sE - sA : len - sA + sE;
                if (fwd < best) { best = fwd; sEnd = sE; forward = true; }
                if (len - fwd < best) { best = len - fwd; sEnd = sE; forward = false; }
            }
            double from = forward ? sA : sEnd, to = forward ? sEnd : sA;
            var res = new List<Coordinate>();
            if (to >= from) res.AddRange(li.ExtractLine(from, to).Coordinates);
            else { res.AddRange(li.ExtractLine(from, len).Coordinates); res.AddRange(li.ExtractLine(0, to).Coordinates); }
            if (!forward) res.Reverse();
            return CoverageGeometry.Distinct(res);
        }

        /// <summary>
        /// Reads a coverage shapefile: its geometry type ("Point", "LineString" or "Polygon", multi-parts counted as
        /// their kind; "NULL" when it holds no shape or cannot be read), its fields as [name, type], each shape's vertices
        /// (all its parts), each shape's attribute values as text, and each shape's centroid, in the file's order.
        /// </summary>
        public static (string TYPE, List<List<string>> FIELDS, List<List<Coordinate>> POINTS, List<List<string>> ATTS, List<Coordinate> POINTS2) AGE_LOAD_SHP(string shp)
        {
            var fields = new List<List<string>>();
            var points = new List<List<Coordinate>>();
            var atts = new List<List<string>>();
            var centres = new List<Coordinate>();
            string type = "NULL";
            try
            {
                using (var reader = NetTopologySuite.IO.Esri.Shapefile.OpenRead(shp))
                {
                    foreach (var f in reader.Fields) fields.Add(new List<string> { f.Name, f.FieldType.ToString() });
                    while (reader.Read(out bool deleted))
                    {
                        var g = reader.Geometry;
                        if (deleted || g == null || g.IsEmpty) continue;
                        if (type == "NULL") type = g.Dimension == Dimension.Point ? "Point" : g.Dimension == Dimension.Curve ? "LineString" : "Polygon";
                        points.Add(g.Coordinates.Select(c => new Coordinate(c.X, c.Y)).ToList());
                        atts.Add(reader.Fields.Select(f => Convert.ToString(f.Value, CultureInfo.InvariantCulture) ?? "").ToList());
                        centres.Add(g.Centroid.Coordinate);
                    }
                }
            }
            catch (Exception) { type = "NULL"; }
            return (type, fields, points, atts, centres);
        }

        /// <summary>
        /// Where application strips (rings) overlap: the places covered by two or more strips (closed shells), the area
        /// that the strips cover together and the area covered more than once (m²).
        /// </summary>
        public static (List<List<Coordinate>> overlaps, double total, double overlapped) AGE_OVERLAP_APP(List<List<Coordinate>> strips)
        {
            var polys = strips.Select(s => CoverageGeometry.Area(s)).Where(g => !g.IsEmpty).ToList();
            var twice = new List<Geometry>();
            for (int i = 0; i < polys.Count; i++)
                for (int j = i + 1; j < polys.Count; j++)
                    if (polys[i].EnvelopeInternal.Intersects(polys[j].EnvelopeInternal))
                    {
                        var x = polys[i].Intersection(polys[j]);
                        if (x.Area > 0) twice.Add(x);
                    }
            var total = UnaryUnionOp.Union(polys);
            var overlap = UnaryUnionOp.Union(twice);
            var rings = overlap == null ? new List<List<Coordinate>>() : CoverageGeometry.Polygons(overlap).Where(p => p.Area > 0).Select(p => p.ExteriorRing.Coordinates.ToList()).ToList();
            return (rings, total?.Area ?? 0, overlap?.Area ?? 0);
        }

        /// <summary>
        /// Refuel points along the work path: the fields' paths in their order, one after the other. A tank lasts range
        /// (path length); the machine refuels before less than pctMin % of it is left, so a stop comes at most
        /// range × (1 − pctMin/100) after the last. With corridors (lines where the fuel truck can go) the stop is the
        /// last place within that reach where the path crosses a corridor; without one there, or without corridors, it is
        /// the reach's end. None when the tank lasts for the whole path.
        /// </summary>
        public static List<Coordinate> AGE_REFUELPTS(List<List<Coordinate>> fields, List<List<Coordinate>> corridors, double range, double pctMin)
        {
            var res = new List<Coordinate>();
            var path = CoverageGeometry.Distinct(fields.SelectMany(f => f).ToList());
            double reach = range * (1 - pctMin / 100);
            if (path.Count < 2 || reach <= 0) return res;
            var ls = AGE_LINESTRING(path);
            var li = new LengthIndexedLine(ls);
            // Distances along the path where it crosses a corridor.
            var crossings = new List<double>();
            var lix = new NetTopologySuite.Algorithm.RobustLineIntersector();
            double s = 0;
            for (int i = 1; i < path.Count; i++)
            {
                foreach (var c in corridors)
                    for (int j = 1; j < c.Count; j++)
                    {
                        lix.ComputeIntersection(path[i - 1], path[i], c[j - 1], c[j]);
                        for (int k = 0; k < lix.IntersectionNum; k++) crossings.Add(s + path[i - 1].Distance(lix.GetIntersection(k)));
                    }
                s += path[i - 1].Distance(path[i]);
            }
            double last = 0;
            while (ls.Length - last > reach)
            {
                var reachable = crossings.Where(d => d > last + 1e-6 && d <= last + reach).ToList();
                last = reachable.Count > 0 ? reachable.Max() : last + reach;
                res.Add(li.ExtractPoint(last));
            }
            return res;
        }

        /// <summary>The line cut at the point of it nearest `at`: mode 0 keeps the part from its start, 1 the part to its end.</summary>
        public static List<Coordinate> AGE_REMOVE_SEGMENT(List<Coordinate> line, Coordinate at, int mode)
        {
            var li = new LengthIndexedLine(AGE_LINESTRING(line));
            double d = li.Project(at);
            return (mode == 0 ? li.ExtractLine(0, d) : li.ExtractLine(d, li.EndIndex)).Coordinates.ToList();
        }

        /// <summary>
        /// Rounds a turn to radius r. turnPts is the ring of the previous pass, the headland stretch (path) and the next
        /// pass; its corners are rounded by opening it (shrunk by r, then grown by r), so that no curve is tighter than r.
        /// turn is the rounded ring; pieces holds the part of it that leaves the previous pass, runs along the headland and
        /// joins the next pass, from trimA (where the previous pass is to end) to trimB (where the next one is to start).
        /// When the passes lie too close for the radius (or r is not positive) the headland stretch itself is the piece
        /// and trimA, trimB are (0,0): nothing to trim.
        /// </summary>
        public static (List<List<Coordinate>> turn, List<List<Coordinate>> pieces, Coordinate trimA, Coordinate trimB) AGE_ROUND_GEOMETRY(List<Coordinate> turnPts, double r, List<Coordinate> path, List<Coordinate> bdy, List<Coordinate> prev, List<Coordinate> next)
        {
            var none = new Coordinate(0, 0);
            var straight = path.Count > 1 ? path : new List<Coordinate> { prev.Last(), next.First() };
            var fallback = (new List<List<Coordinate>>(), new List<List<Coordinate>> { straight }, none, none);
            var ring = CoverageGeometry.Area(turnPts);
            if (r <= 0 || ring.IsEmpty || prev.Count < 2 || next.Count < 2) return fallback;
            var prm = new BufferParameters { QuadrantSegments = 16 };
            var opened = CoverageGeometry.Polygons(ring.Buffer(-r, prm).Buffer(r, prm)).OrderByDescending(p => p.Area).FirstOrDefault();
            if (opened == null) return fallback;
            var shell = opened.ExteriorRing.Coordinates.Take(opened.ExteriorRing.NumPoints - 1).ToList();
            LineString a = AGE_LINESTRING(prev), b = AGE_LINESTRING(next);
            double tol = 1e-4;
            // 1 = on the previous pass, 2 = on the next one, 0 = on the rounded turn between them.
            var on = shell.Select(c => a.Distance(CoverageGeometry.Factory.CreatePoint(c)) < tol ? 1 : b.Distance(CoverageGeometry.Factory.CreatePoint(c)) < tol ? 2 : 0).ToList();
            Geometry near = path.Count > 0 ? (Geometry)AGE_LINESTRING(path.Count > 1 ? path : new List<Coordinate> { path[0], path[0] }) : CoverageGeometry.Factory.CreatePoint(prev.Last());
            List<Coordinate> best = null;
            double bestDist = double.MaxValue;
            int n = shell.Count;
            for (int i = 0; i < n; i++)
            {
                // A run of turn vertices between a vertex on one pass and a vertex on the other.
                if (on[i] == 0 || on[(i + 1) % n] != 0) continue;
                var run = new List<Coordinate> { shell[i] };
                int j = (i + 1) % n;
                while (on[j] == 0 && j != i) { run.Add(shell[j]); j = (j + 1) % n; }
                run.Add(shell[j]);
                if (on[j] == 0 || on[j] == on[i]) continue;
                if (on[i] == 2) run.Reverse();
                double d = run.Min(c => near.Distance(CoverageGeometry.Factory.CreatePoint(c)));
                if (d < bestDist) { bestDist = d; best = run; }
            }
            if (best == null) return fallback;
            Coordinate trimA = new LengthIndexedLine(a).ExtractPoint(new LengthIndexedLine(a).Project(best[0]));
            Coordinate trimB = new LengthIndexedLine(b).ExtractPoint(new LengthIndexedLine(b).Project(best[best.Count - 1]));
            best[0] = trimA;
            best[best.Count - 1] = trimB;
            return (new List<List<Coordinate>> { opened.ExteriorRing.Coordinates.ToList() }, new List<List<Coordinate>> { best }, trimA, trimB);
        }

        /// <summary>The smallest of the outlines (rings) that holds the point, with its index; (-1, empty) when none does.</summary>
        public static (int idx, List<Coordinate>) AGE_SELECT_COVERED(List<List<Coordinate>> polys, Coordinate p)
        {
            var pt = CoverageGeometry.Factory.CreatePoint(p);
            int idx = -1;
            double area = double.MaxValue;
            for (int i = 0; i < polys.Count; i++)
            {
                var g = CoverageGeometry.Area(polys[i]);
                if (!g.IsEmpty && g.Covers(pt) && g.Area < area) { idx = i; area = g.Area; }
            }
            return idx < 0 ? (-1, new List<Coordinate>()) : (idx, polys[idx]);
        }

        /// <summary>
        /// The line's ends brought to the boundary (a ring): stretched along their end segments until they meet it, or
        /// cut where they leave it. Of the pieces inside, the one that holds the line's middle (or lies nearest it) is
        /// returned, in the line's direction; the line as it is without a boundary or when no part of it lies inside.
        /// </summary>
        public static List<Coordinate> AGE_STRETCH_CUT(List<Coordinate> line, List<Coordinate> boundary)
        {
            var area = CoverageGeometry.Area(boundary);
            var k = CoverageGeometry.Distinct(line);
            if (area.IsEmpty || k.Count < 2) return line;
            var env = new Envelope(area.EnvelopeInternal);
            foreach (var c in k) env.ExpandToInclude(c);
            double ext = env.Width + env.Height + 1;
            var longer = new List<Coordinate>(k);
            longer[0] = PolarPoint(k[0], angpts(k[1], k[0]), ext);
            longer[longer.Count - 1] = PolarPoint(k[k.Count - 1], angpts(k[k.Count - 2], k[k.Count - 1]), ext);
            longer.Insert(1, k[0]);
            longer.Insert(longer.Count - 1, k[k.Count - 1]);
            var ls = AGE_LINESTRING(k);
            var middle = CoverageGeometry.Factory.CreatePoint(new LengthIndexedLine(ls).ExtractPoint(ls.Length / 2));
            var piece = CoverageGeometry.Lines(AGE_LINESTRING(longer).Intersection(area)).OrderBy(l => l.Distance(middle)).FirstOrDefault();
            if (piece == null) return line;
            var res = CoverageGeometry.Distinct(piece.Coordinates.ToList());
            if (res[0].Distance(k[0]) > res[res.Count - 1].Distance(k[0])) res.Reverse();
            return res;
        }

        /// <summary>
        /// Wheel trampling of a work pass over the planted area. The effective area is the planting's: each reference
        /// line (plan1) with espLan of width around it. Each pass (plan2) runs two wheels, lEixo apart about its middle,
        /// each treading a strip espNeu wide. Inside the effective area, a holds what the wheels tread once, b twice and
        /// c three times or more (shells, closed); x is the effective area's outline; eta its area and areaA..C the
        /// trodden areas (m²).
        /// </summary>
        public static (List<List<Coordinate>> a, List<List<Coordinate>> b, List<List<Coordinate>> c, List<List<Coordinate>> x, double eta, double areaA, double areaB, double areaC) AGE_TRAMPLING(List<List<Coordinate>> plan1, List<List<Coordinate>> plan2, double espLan, double espNeu, double lEixo)
        {
            var flat = new BufferParameters { EndCapStyle = EndCapStyle.Flat };
            var effective = UnaryUnionOp.Union(plan1.Where(l => CoverageGeometry.Distinct(l).Count > 1).Select(l => AGE_LINESTRING(l).Buffer(espLan / 2, flat)).ToList()) ?? CoverageGeometry.Factory.CreatePolygon();
            var wheels = new List<Geometry>();
            foreach (var l in plan2.Select(CoverageGeometry.Distinct).Where(l => l.Count > 1))
                foreach (double side in new[] { lEixo / 2, -lEixo / 2 })
                {
                    var track = side == 0 ? AGE_LINESTRING(l) : OffsetCurve.GetCurve(AGE_LINESTRING(l), side, 8, JoinStyle.Round, 5);
                    if (track.Length > 0) wheels.Add(track.Buffer(espNeu / 2, flat));
                }
            var classes = new[] { new List<Geometry>(), new List<Geometry>(), new List<Geometry>() };
            if (wheels.Count > 0 && espNeu > 0)
            {
                // The faces that the wheel strips' outlines cut the plane into, each counted by the strips over it.
                var tree = new NetTopologySuite.Index.Strtree.STRtree<Geometry>();
                foreach (var w in wheels) tree.Insert(w.EnvelopeInternal, w);
                var polygonizer = new NetTopologySuite.Operation.Polygonize.Polygonizer();
                polygonizer.Add(UnaryUnionOp.Union(wheels.Select(w => w.Boundary).ToList()));
                foreach (var face in polygonizer.GetPolygons())
                {
                    var inner = face.InteriorPoint;
                    int count = tree.Query(inner.EnvelopeInternal).Count(w => w.Contains(inner));
                    if (count > 0) classes[Math.Min(count, 3) - 1].Add(face);
                }
            }
            var trodden = classes.Select(c => (UnaryUnionOp.Union(c) ?? CoverageGeometry.Factory.CreatePolygon()).Intersection(effective)).ToArray();
            List<List<Coordinate>> Shells(Geometry g) => CoverageGeometry.Polygons(g).Where(p => p.Area > 0).Select(p => p.ExteriorRing.Coordinates.ToList()).ToList();
            var outline = CoverageGeometry.Polygons(effective).SelectMany(p => new[] { p.ExteriorRing }.Concat(p.Holes)).Select(r => r.Coordinates.ToList()).ToList();
            return (Shells(trodden[0]), Shells(trodden[1]), Shells(trodden[2]), outline, effective.Area, trodden[0].Area, trodden[1].Area, trodden[2].Area);
        }

        /// <summary>
        /// Lines joined wherever an end of one meets an end of another (within 1 mm), turned as needed: each result is a
        /// chain grown from the first line not yet used, in the order given.
        /// </summary>
        public static List<List<Coordinate>> AGK_JOIN_LINES_2D(List<List<Coordinate>> lines)
        {
            const double tol = 0.001;
            var rest = lines.Where(l => l.Count > 0).Select(l => new List<Coordinate>(l)).ToList();
            var res = new List<List<Coordinate>>();
            while (rest.Count > 0)
            {
                var chain = rest[0];
                rest.RemoveAt(0);
                for (bool grown = true; grown;)
                {
                    grown = false;
                    for (int i = 0; i < rest.Count && !grown; i++)
                    {
                        var l = rest[i];
                        var rev = Enumerable.Reverse(l).ToList();
                        grown = true;
                        if (chain.Last().Distance(l.First()) < tol) chain.AddRange(l.Skip(1));
                        else if (chain.Last().Distance(l.Last()) < tol) chain.AddRange(rev.Skip(1));
                        else if (chain.First().Distance(l.Last()) < tol) chain.InsertRange(0, l.Take(l.Count - 1));
                        else if (chain.First().Distance(l.First()) < tol) chain.InsertRange(0, rev.Take(l.Count - 1));
                        else grown = false;
                        if (grown) rest.RemoveAt(i);
                    }
                }
                res.Add(chain);
            }
            return res;
        }
    }

    /// <summary>Small geometry helpers of the coverage and machine-path members.</summary>
    static class CoverageGeometry
    {
        public static readonly GeometryFactory Factory = new GeometryFactory();

        /// <summary>The points without those that repeat the one before.</summary>
        public static List<Coordinate> Distinct(List<Coordinate> pts)
        {
            var res = new List<Coordinate>();
            foreach (var c in pts) if (res.Count == 0 || !res[res.Count - 1].Equals2D(c)) res.Add(c);
            return res;
        }

        /// <summary>The area a ring encloses (closed here when it is not), made valid; empty for fewer than three distinct points.</summary>
        public static Geometry Area(List<Coordinate> ring)
        {
            var k = Distinct(ring);
            if (k.Count > 1 && k[0].Equals2D(k[k.Count - 1])) k.RemoveAt(k.Count - 1);
            if (k.Count < 3) return Factory.CreatePolygon();
            k.Add(k[0]);
            Geometry p = Factory.CreatePolygon(k.Select(c => new Coordinate(c.X, c.Y)).ToArray());
            return p.IsValid ? p : p.Buffer(0);
        }

        public static List<Polygon> Polygons(Geometry g) =>
            Enumerable.Range(0, g.NumGeometries).Select(g.GetGeometryN).SelectMany(x => x is Polygon p ? new[] { p } : x is GeometryCollection ? Polygons(x).ToArray() : new Polygon[0]).Where(p => !p.IsEmpty).ToList();

        /// <summary>The lines of g, those that continue one another merged.</summary>
        public static List<LineString> Lines(Geometry g)
        {
            var merger = new NetTopologySuite.Operation.Linemerge.LineMerger();
            merger.Add(g);
            return merger.GetMergedLineStrings().OfType<LineString>().Where(l => !l.IsEmpty).ToList();
        }

        /// <summary>Each polygon's shell (counter-clockwise) followed by its holes (clockwise), closed.</summary>
        public static List<List<Coordinate>> Rings(Geometry g)
        {
            var res = new List<List<Coordinate>>();
            foreach (var p in Polygons(g).Where(p => p.Area > 0))
            {
                var shell = p.ExteriorRing.Coordinates.ToList();
                if (!NetTopologySuite.Algorithm.Orientation.IsCCW(shell.ToArray())) shell.Reverse();
                res.Add(shell);
                foreach (var h in p.Holes)
                {
                    var hole = h.Coordinates.ToList();
                    if (NetTopologySuite.Algorithm.Orientation.IsCCW(hole.ToArray())) hole.Reverse();
                    res.Add(hole);
                }
            }
            return res;
        }
    }

    public partial class AUTOCAD
    {
        /// <summary>
        /// The coverage legend at a picked point: a title row, then one row per result set with its colour, name and
        /// area (the text of rows), the colour i of colours beside row i.
        /// </summary>
        public void InsereTabCoberturas(List<List<string>> rows, List<Autodesk.AutoCAD.Colors.Color> colours)
        {
            Document doc = Autodesk.AutoCAD.ApplicationServices.Application.DocumentManager.MdiActiveDocument;
            Database db = doc.Database;
            PromptPointResult ppr = doc.Editor.GetPoint(AGK_Translation_Loader.I18n.TXT("@GOFARM_string12"));
            if (ppr.Status != PromptStatus.OK) return;
            var table = new Table { TableStyle = db.Tablestyle, NumRows = rows.Count + 1, NumColumns = 3, Position = ppr.Value };
            table.SetRowHeight(3);
            table.SetColumnWidth(0, 5);
            table.SetColumnWidth(1, 25);
            table.SetColumnWidth(2, 15);
            table.SetTextHeight(0, 0, 1);
            table.SetAlignment(0, 0, CellAlignment.MiddleCenter);
            table.SetTextString(0, 0, AGK_Translation_Loader.I18n.TXT("@GOCOB_table"));
            for (int i = 0; i < rows.Count; i++)
            {
                if (i < colours.Count) table.Cells[i + 1, 0].BackgroundColor = colours[i];
                for (int c = 0; c < rows[i].Count && c < 2; c++)
                {
                    table.SetTextHeight(i + 1, c + 1, 1);
                    table.SetAlignment(i + 1, c + 1, CellAlignment.MiddleCenter);
                    table.SetTextString(i + 1, c + 1, rows[i][c]);
                }
            }
            table.GenerateLayout();
            using (Transaction tr = db.TransactionManager.StartTransaction())
            {
                var ms = (BlockTableRecord)tr.GetObject(SymbolUtilityServices.GetBlockModelSpaceId(db), OpenMode.ForWrite);
                ms.AppendEntity(table);
                tr.AddNewlyCreatedDBObject(table, true);
                tr.Commit();
            }
        }

        /// <summary>
        /// Sets the view. With a centre (not the origin) the view keeps its size and moves there; otherwise it shows the
        /// window min-max, widened to the view's proportions. A factor other than 0 then scales the view's size.
        /// </summary>
        public void ZoomCenter(Point3d min, Point3d max, Point3d centre, double factor)
        {
            Editor ed = Autodesk.AutoCAD.ApplicationServices.Application.DocumentManager.MdiActiveDocument.Editor;
            using (ViewTableRecord view = ed.GetCurrentView())
            {
                double ratio = view.Height > 0 ? view.Width / view.Height : 1, w = view.Width, h = view.Height;
                Point2d at = new Point2d(centre.X, centre.Y);
                if (centre.DistanceTo(Point3d.Origin) == 0)
                {
                    w = Math.Abs(max.X - min.X);
                    h = Math.Abs(max.Y - min.Y);
                    at = new Point2d((min.X + max.X) / 2, (min.Y + max.Y) / 2);
                    if (w > h * ratio) h = w / ratio; else w = h * ratio;
                }
                if (factor != 0) { w *= factor; h *= factor; }
                view.CenterPoint = at;
                view.Width = w;
                view.Height = h;
                ed.SetCurrentView(view);
            }
        }

        /// <summary>
        /// Draws one AGE_COVEREDAREA result set on the layer: each shell (counter-clockwise) as a closed polyline with a
        /// solid hatch, the clockwise rings that follow it as its holes, all coloured by layer.
        /// </summary>
        public void drawFeatureset_cob(List<List<Coordinate>> result, string layer)
        {
            Database db = Autodesk.AutoCAD.ApplicationServices.Application.DocumentManager.MdiActiveDocument.Database;
            var byLayer = Autodesk.AutoCAD.Colors.Color.FromColorIndex(Autodesk.AutoCAD.Colors.ColorMethod.ByLayer, 256);
            using (Transaction tr = db.TransactionManager.StartTransaction())
            {
                var ms = (BlockTableRecord)tr.GetObject(SymbolUtilityServices.GetBlockModelSpaceId(db), OpenMode.ForWrite);
                Hatch hatch = null;
                foreach (var ring in result.Where(r => r.Count > 3))
                {
                    bool shell = NetTopologySuite.Algorithm.Orientation.IsCCW(ring.ToArray());
                    ObjectId id = CriaPolyLayCor(new List<Coordinate>(ring), layer, byLayer, 0);
                    if (shell)
                    {
                        hatch = new Hatch { Layer = layer, Color = byLayer };
                        ms.AppendEntity(hatch);
                        tr.AddNewlyCreatedDBObject(hatch, true);
                        hatch.SetHatchPattern(HatchPatternType.PreDefined, "SOLID");
                    }
                    hatch?.AppendLoop(shell ? HatchLoopTypes.Outermost : HatchLoopTypes.Default, new ObjectIdCollection(new[] { id }));
                    hatch?.EvaluateHatch(true);
                }
                tr.Commit();
            }
        }
    }

    /// <summary>The rows of labelled controls that the coverage dialogs add beside LabelledDialog's numbers and boxes.</summary>
    static class CoverageDialogRows
    {
        public static T Row<T>(Form f, string name, T c) where T : Control
        {
            int y = 12 + 32 * f.Controls.OfType<Label>().Count();
            f.Controls.Add(new Label { Text = AGK_Translation_Loader.I18n.TXT("@" + f.Name + "_" + name), Location = new System.Drawing.Point(12, y + 3), Width = 230 });
            c.Name = name;
            c.Location = new System.Drawing.Point(250, y);
            f.Controls.Add(c);
            return c;
        }

        /// <summary>Radio buttons, one a row, the one named by the key's value (or the first) checked.</summary>
        public static List<RadioButton> Choice(Form f, string key, params string[] names)
        {
            string last = AGENGINE.AGE_GETKEY(key, names[0]);
            var rb = names.Select(n => Row(f, n, new RadioButton { AutoSize = true, Checked = n == last })).ToList();
            if (!rb.Any(r => r.Checked)) rb[0].Checked = true;
            foreach (var r in rb) r.CheckedChanged += (s, e) => { if (r.Checked) AGENGINE.AGE_SETKEY(key, r.Name); };
            return rb;
        }
    }

    /// <summary>GOANI: the vehicle (a drawing of the vehicles folder, "---" for none), the working width, the step of
    /// each frame, the speed and what to show: gaps in an area, no animation, filled tracks, filled gaps, tracks.</summary>
    public partial class ANIMATION : Form
    {
        public const string VEHICLES = @"C:\Teltano\AgroCAD\Config\Vehicles";

        public ANIMATION() { Name = "ANIMATION"; }

        protected override void OnLoad(EventArgs e)
        {
            AGENGINE._animationRet = new ANIMATION_RET();   // closed by its window's X: RETURN 0
            var vehicle = CoverageDialogRows.Row(this, "cmbVehicle", new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Width = 100 });
            vehicle.Items.Add("---");
            if (Directory.Exists(VEHICLES))
                foreach (string f in Directory.GetFiles(VEHICLES, "*.dwg").OrderBy(f => f)) vehicle.Items.Add(Path.GetFileNameWithoutExtension(f));
            vehicle.SelectedIndex = Math.Max(0, vehicle.Items.IndexOf(AGENGINE.AGE_GETKEY("ANI_00", "---")));
            var width = LabelledDialog.Number(this, "nrWidth", "ANI_01", "12", 0.1m, 1000, 2);
            var step = LabelledDialog.Number(this, "nrStep", "ANI_02", "5", 0.1m, 1000, 2);
            var speed = LabelledDialog.Number(this, "nrSpeed", "ANI_03", "10", 0.1m, 100, 2);
            var gaps = LabelledDialog.Check(this, "chkGaps", "ANI_04", true);
            var noAnimation = LabelledDialog.Check(this, "chkNoAnimation", "ANI_05", false);
            var fill = LabelledDialog.Check(this, "chkFill", "ANI_06", false);
            var fillGaps = LabelledDialog.Check(this, "chkFillGaps", "ANI_07", true);
            var tracks = LabelledDialog.Check(this, "chkTracks", "ANI_08", true);
            LabelledDialog.Buttons(this, code =>
            {
                if (code == 1) AGENGINE.AGE_SETKEY("ANI_00", (string)vehicle.SelectedItem);
                AGENGINE._animationRet = code == 0 ? new ANIMATION_RET() : new ANIMATION_RET
                {
                    RETURN = 1, VEHICLE = (string)vehicle.SelectedItem, WIDTH = (double)width.Value, STEP = (double)step.Value, SPEED = (double)speed.Value,
                    GAPS = gaps.Checked, NOANIMATION = noAnimation.Checked, FILL = fill.Checked, FILLGAPS = fillGaps.Checked, TRACKS = tracks.Checked
                };
            }, "btnOK", "btnCancel");
            base.OnLoad(e);
        }
    }

    /// <summary>GOCVL: how the coverages' axes are drawn, straight along each coverage (METODO 0) or through the middles of its cross-sections (1).</summary>
    public partial class CVG2LIN : Form
    {
        public CVG2LIN() { Name = "CVG2LIN"; }

        protected override void OnLoad(EventArgs e)
        {
            AGENGINE._cvg2linRet = new CVG2LIN_RET();   // closed by its window's X: RETURN 0
            var rb = CoverageDialogRows.Choice(this, "CVL_01", "rbStraight", "rbCentre");
            LabelledDialog.Buttons(this, code => AGENGINE._cvg2linRet = new CVG2LIN_RET { RETURN = code, METODO = code == 0 ? 0 : rb.FindIndex(r => r.Checked) }, "btnOK", "btnCancel");
            base.OnLoad(e);
        }
    }

    /// <summary>GOCVP: the shapefile's geometry type (TIPOGEOM), the field that gives each point's height (NRFIELD, -1 for
    /// none; the fields of LNOMTIP) and, for polygons, whether only their centroids become points.</summary>
    public partial class CVG2PTS : Form
    {
        public static List<List<string>> LNOMTIP;
        public static string TIPOGEOM;

        public CVG2PTS() { Name = "CVG2PTS"; }

        protected override void OnLoad(EventArgs e)
        {
            AGENGINE._cvg2ptsRet = new CVG2PTS_RET();   // closed by its window's X: RETURN 0
            CoverageDialogRows.Row(this, "txtType", new TextBox { Text = TIPOGEOM ?? "", ReadOnly = true, Width = 100 });
            var field = CoverageDialogRows.Row(this, "cmbField", new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Width = 100 });
            field.Items.Add("---");
            foreach (var f in LNOMTIP ?? new List<List<string>>()) field.Items.Add(f[0]);
            field.SelectedIndex = 0;
            var centres = LabelledDialog.Check(this, "chkCtrOnly", "CVG_01", true);
            centres.Enabled = TIPOGEOM == "Polygon";
            LabelledDialog.Buttons(this, code => AGENGINE._cvg2ptsRet = new CVG2PTS_RET { RETURN = code, NRFIELD = field.SelectedIndex - 1, CTRONLY = centres.Enabled && centres.Checked }, "btnOK", "btnCancel");
            base.OnLoad(e);
        }
    }

    /// <summary>GOREF: working width (m), area a tank covers (ha), the tank's range along the path (m, width and area
    /// give it), whether free corridors are picked, and the least fuel left (%).</summary>
    public partial class REFUEL : Form
    {
        public REFUEL() { Name = "REFUEL"; }

        protected override void OnLoad(EventArgs e)
        {
            AGENGINE._refuelRet = new REFUEL_RET();   // closed by its window's X: RETURN 0
            var width = LabelledDialog.Number(this, "nrLRG", "REF_01", "12", 0.1m, 1000, 2);
            var area = LabelledDialog.Number(this, "nrARE", "REF_02", "50", 0.01m, 100000, 2);
            var range = LabelledDialog.Number(this, "nrCMP", "REF_03", "41666.67", 1, 100000000, 2);
            var corridors = LabelledDialog.Check(this, "chkCRU", "REF_04", false);
            var pct = LabelledDialog.Number(this, "nrPCTMIN", "REF_05", "10", 0, 99, 2);
            EventHandler toRange = (s, a) => range.Value = Math.Min(range.Maximum, Math.Max(range.Minimum, Math.Round(area.Value * 10000 / width.Value, 2)));
            width.ValueChanged += toRange;
            area.ValueChanged += toRange;
            LabelledDialog.Buttons(this, code => AGENGINE._refuelRet = new REFUEL_RET
            {
                RETURN = code, LRG = (double)width.Value, ARE = (double)area.Value, CMP = (double)range.Value, CRU = corridors.Checked, PCTMIN = (double)pct.Value
            }, "btnOK", "btnCancel");
            base.OnLoad(e);
        }
    }

    /// <summary>GOSOB: confirms the overlap analysis of the application strips about to be picked.</summary>
    public partial class SOBREP : Form
    {
        public SOBREP() { Name = "SOBREP"; }

        protected override void OnLoad(EventArgs e)
        {
            AGENGINE._sobrepRet = new SOBREP_RET();   // closed by its window's X: RETURN 0
            Controls.Add(new Label { Name = "lblInfo", Text = AGK_Translation_Loader.I18n.TXT("@SOBREP_lblInfo"), Location = new System.Drawing.Point(12, 15), Width = 340 });
            LabelledDialog.Buttons(this, code => AGENGINE._sobrepRet = new SOBREP_RET { RETURN = code }, "btnOK", "btnCancel");
            base.OnLoad(e);
        }
    }

    /// <summary>GOTUR: turning radius, headland offset, vertex spacing of the turns, the step between passes, join,
    /// delete the originals and the order of the passes (in sequence, alternating ends, in pairs, or 1-3-5-2-4);
    /// RETURN 1 makes the turns, 2 cuts the lines at the headland offset.</summary>
    public partial class TURNS : Form
    {
        public TURNS() { Name = "TURNS"; }

        protected override void OnLoad(EventArgs e)
        {
            AGENGINE._turnsRet = new TURNS_RET();   // closed by its window's X: RETURN 0
            var rg = LabelledDialog.Number(this, "nrRG", "TUR_01", "6", 0.1m, 1000, 2);
            var afa = LabelledDialog.Number(this, "nrAFA", "TUR_02", "10", 0, 1000, 2);
            var espv = LabelledDialog.Number(this, "nrESPV", "TUR_03", "1", 0.01m, 1000, 2);
            var step = LabelledDialog.Number(this, "nrSTEP", "TUR_04", "1", 1, 100, 0);
            var join = LabelledDialog.Check(this, "chkJOIN", "TUR_05", true);
            var del = LabelledDialog.Check(this, "chkDEL", "TUR_06", false);
            var order = CoverageDialogRows.Choice(this, "TUR_07", "rbSequence", "rbAlternate", "rbPairs", "rb135");
            LabelledDialog.Buttons(this, code => AGENGINE._turnsRet = new TURNS_RET
            {
                RETURN = code, RG = (double)rg.Value, AFA = (double)afa.Value, ESPV = (double)espv.Value, STEP = (int)step.Value, JOIN = join.Checked, DEL = del.Checked,
                PAT = order[1].Checked ? 1 : 0, SNA = order[2].Checked, M135 = order[3].Checked
            }, "btnTurns", "btnCut", "btnCancel");
            base.OnLoad(e);
        }
    }

    public class ANIMATION_RET
    {
        public int RETURN;
        public string VEHICLE;
        public double WIDTH;
        public double STEP;
        public double SPEED;
        public bool GAPS;
        public bool NOANIMATION;
        public bool FILL;
        public bool FILLGAPS;
        public bool TRACKS;
    }

    public class CVG2PTS_RET
    {
        public int RETURN;
        public bool CTRONLY;
        public int NRFIELD;
    }

    public class REFUEL_RET
    {
        public int RETURN;
        public double LRG;
        public double ARE;
        public double CMP;
        public bool CRU;
        public double PCTMIN;
    }

    public class SOBREP_RET
    {
        public int RETURN;
    }

    public class TURNS_RET
    {
        public int RETURN;
        public double RG;
        public double AFA;
        public double ESPV;
        public int STEP;
        public bool JOIN;
        public bool DEL;
        public int PAT;
        public bool SNA;
        public bool M135;
    }
}
