// Fields, areas, parcels & sampling grids: engine members, dialogs, result holders and AUTOCAD helpers.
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
        public static AEC_RET _aecRet = new AEC_RET();
        public static GRID_RET _gridRet = new GRID_RET();
        public static MEMORIAL_RET _memorialRet = new MEMORIAL_RET();
        public static NUMBERING_RET _numberingRet = new NUMBERING_RET();
        public static ROADS_RET _roadsRet = new ROADS_RET();
        public static SPLIT_RET _splitRet = new SPLIT_RET();
        public static VERTICES_RET _verticesRet = new VERTICES_RET();
        static readonly GeometryFactory GF = new GeometryFactory();

        /// <summary>A ring as a valid polygonal geometry (closed here if it is not); null under three points.</summary>
        static Geometry ValidPolygon(IEnumerable<Coordinate> ring)
        {
            // The copies drop Z and leave the caller's coordinates untouched.
            var pts = ring.Select(c => new Coordinate(c.X, c.Y)).ToList();
            if (pts.Count >= 3 && !pts[0].Equals2D(pts[pts.Count - 1])) pts.Add(pts[0].Copy());
            // Four coordinates, the closing one included, is the least a ring can have. Two
            // points, or three with the last equal to the first, give null.
            if (pts.Count < 4) return null;
            Geometry g = GF.CreatePolygon(pts.ToArray());
            // A self-crossing ring is repaired rather than used. The result can be a MultiPolygon,
            // which is why callers go through PolygonParts.
            return g.IsValid ? g : NetTopologySuite.Geometries.Utilities.GeometryFixer.Fix(g);
        }

        /// <summary>
        /// Flattens nested collections down to their polygons, dropping empty and zero-area ones
        /// that overlays can leave.
        /// </summary>
        static IEnumerable<Polygon> PolygonParts(Geometry g) =>
            Enumerable.Range(0, g?.NumGeometries ?? 0).Select(g.GetGeometryN)
                .SelectMany(x => x is GeometryCollection ? PolygonParts(x).Cast<Geometry>() : new[] { x }).OfType<Polygon>().Where(p => !p.IsEmpty && p.Area > 0);

        /// <summary>A ring's coordinates without the repeated closing one.</summary>
        static List<Coordinate> OpenRing(Coordinate[] ring)
        {
            var l = ring.Select(c => new Coordinate(c.X, c.Y)).ToList();
            // Only a repeated closing coordinate is removed; an open ring comes back whole.
            if (l.Count > 1 && l[0].Equals2D(l[l.Count - 1])) l.RemoveAt(l.Count - 1);
            return l;
        }

        /// <summary>The outer rings of the polygons, closed (first coordinate repeated), as callers that draw them open need.</summary>
        static List<List<Coordinate>> ClosedShells(Geometry g) => PolygonParts(g).Select(p => RingCoordinates(p.ExteriorRing)).ToList();

        static List<Coordinate> RingCoordinates(LineString r) => r.Coordinates.Select(c => new Coordinate(c.X, c.Y)).ToList();

        static Geometry UnionOf(IEnumerable<Geometry> gs)
        {
            var l = gs.Where(g => g != null && !g.IsEmpty).ToList();
            // With no input an empty collection is returned, so callers always get a geometry to
            // test or subtract from. Nulls from ValidPolygon are skipped.
            return l.Count == 0 ? GF.CreateGeometryCollection() : NetTopologySuite.Operation.Union.UnaryUnionOp.Union(l);
        }

        /// <summary>Convex hull of the points, as a closed ring.</summary>
        public static Coordinate[] AGE_BOUNDARY(List<Coordinate> pts) =>
            GF.CreateMultiPointFromCoords(pts.ToArray()).ConvexHull().Coordinates.Select(c => new Coordinate(c.X, c.Y)).ToArray();

        /// <summary>The regions that the inner lines cut out of the outer polygons, with their areas.</summary>
        public static (List<List<Coordinate>> polys, List<double> areas) AGE_ENCLOSED_AREAS(List<List<Coordinate>> outer, List<List<Coordinate>> inner)
        {
            Geometry outside = UnionOf(outer.Select(ValidPolygon));
            // The outer outlines join the inner lines so that faces are closed by the outer edge
            // too. Lists under two points make no line.
            var lines = outer.Concat(inner).Where(l => l.Count > 1).Select(l => (Geometry)GF.CreateLineString(l.ToArray()));
            var pz = new NetTopologySuite.Operation.Polygonize.Polygonizer();
            pz.Add(UnionOf(lines));
            // Faces whose interior point is outside every outer polygon are dropped. The interior
            // point always lies in the face, which the centroid need not.
            var faces = pz.GetPolygons().OfType<Polygon>().Where(f => f.Area > 0 && outside.Contains(f.InteriorPoint)).ToList();
            return (faces.Select(f => RingCoordinates(f.ExteriorRing)).ToList(), faces.Select(f => f.Area).ToList());
        }

        /// <summary>Like BPOLY: the smallest region around (x, y) that the drawing's lines and polylines enclose,
        /// its outline first and then its islands.</summary>
        public static List<List<Coordinate>> AGE_GET_FIELD(double x, double y)
        {
            var lines = new List<Geometry>();
            Database db = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument.Database;
            using (Transaction tr = db.TransactionManager.StartTransaction())
            {
                var ms = (BlockTableRecord)tr.GetObject(SymbolUtilityServices.GetBlockModelSpaceId(db), OpenMode.ForRead);
                foreach (ObjectId id in ms)
                {
                    var ent = tr.GetObject(id, OpenMode.ForRead);
                    var pts = new List<Coordinate>();
                    // Only polylines and lines in model space count; other entities are skipped.
                    if (ent is Polyline pl)
                    {
                        // Only vertices are read, so arc segments count as straight chords.
                        for (int i = 0; i < pl.NumberOfVertices; i++) pts.Add(new Coordinate(pl.GetPoint2dAt(i).X, pl.GetPoint2dAt(i).Y));
                        // A closed polyline does not repeat its first vertex, so the closing side
                        // is added here.
                        if (pl.Closed && pts.Count > 0) pts.Add(pts[0].Copy());
                    }
                    else if (ent is Line ln)
                    {
                        pts.Add(new Coordinate(ln.StartPoint.X, ln.StartPoint.Y));
                        pts.Add(new Coordinate(ln.EndPoint.X, ln.EndPoint.Y));
                    }
                    if (pts.Count > 1) lines.Add(GF.CreateLineString(pts.ToArray()));
                }
                tr.Commit();
            }
            var pz = new NetTopologySuite.Operation.Polygonize.Polygonizer();
            // The union nodes the lines where they cross, which the polygonizer needs in order to
            // take them as face edges.
            pz.Add(UnionOf(lines));
            var pick = GF.CreatePoint(new Coordinate(x, y));
            // A pick exactly on a line lies in no face's interior, so the result is empty. When
            // several faces contain it, the smallest wins.
            var face = pz.GetPolygons().OfType<Polygon>().Where(f => f.Contains(pick)).OrderBy(f => f.Area).FirstOrDefault();
            var res = new List<List<Coordinate>>();
            if (face != null)
            {
                res.Add(RingCoordinates(face.ExteriorRing));
                res.AddRange(face.InteriorRings.Select(RingCoordinates));
            }
            return res;
        }

        /// <summary>A point inside the field for its label, and the field's area.</summary>
        public static (Coordinate center, double area) AGE_LABEL_AREA(List<Coordinate> ring)
        {
            Geometry g = ValidPolygon(ring);
            // A degenerate ring gives area 0, with the label at AGE_CENTROID.
            if (g == null || g.IsEmpty) return (AGE_CENTROID(ring), 0);
            return (g.InteriorPoint.Coordinate, g.Area);
        }

        /// <summary>Label of the segment nearest the pick: its middle moved one text height towards the pick, its
        /// angle (turned to read left to right) and its length.</summary>
        public static (Coordinate pos, double ang, double len) AGE_LABEL_LENGTH(List<Coordinate> line, Coordinate pick, double textH)
        {
            // line needs at least two points.
            var seg = Enumerable.Range(1, line.Count - 1).Select(i => new LineSegment(line[i - 1], line[i])).OrderBy(s => s.Distance(pick)).First();
            double ang = seg.Angle;
            // A pick right of the segment puts the label on that side. A pick on or left of it
            // puts the label on the left.
            int side = seg.OrientationIndex(pick) < 0 ? -1 : 1;
            Coordinate pos = PolarPoint(seg.MidPoint, ang + side * Math.PI / 2, textH);
            // The angle is flipped by half a turn after the position is set, so text never reads
            // upside down. A segment from (10,0) to (0,0) has angle π and is labelled at 2π.
            if (Math.Cos(ang) < 0) ang += Math.PI;
            return (pos, ang, seg.Length);
        }

        /// <summary>Writes the descriptive memorial: a copy of the template (shipped beside AGE.dll) named after the
        /// current drawing, beside it, with one paragraph per side of the table (vertex, coordinates, azimuth, distance)
        /// and one with the area and perimeter of the vertices appended to its body.</summary>
        public static void AGE_MEMORIAL(List<List<string>> table, List<Coordinate> verts, string templateDocx)
        {
            string tpl = System.IO.Path.Combine(System.IO.Path.GetDirectoryName(typeof(AGENGINE).Assembly.Location), templateDocx);
            string dwg = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument?.Name ?? "memorial";
            // The output is the drawing's path without extension plus "_MEMORIAL.docx". An unsaved
            // drawing has only a file name, which resolves against the current directory. An
            // earlier memorial there is overwritten.
            string outFile = System.IO.Path.ChangeExtension(System.IO.Path.GetFullPath(dwg), null) + "_MEMORIAL.docx";
            System.IO.File.Copy(tpl, outFile, true);
            // Each row describes the side to the next row, and the last one returns to the first.
            // The order is vertex, coordinates, next vertex, its coordinates, azimuth, distance.
            var lines = table.Select((r, i) => string.Format(INVARIANT, "{0} ({1}) - {2} ({3}): {4}, {5} m", r[0], r[2], table[(i + 1) % table.Count][0], table[(i + 1) % table.Count][2], r[3], r[1])).ToList();
            Geometry field = ValidPolygon(verts);
            // 10000 m2 make a hectare, so 25000 m2 prints as 2.5000 ha. The polygon's Length is
            // its perimeter. Degenerate vertices give zeros.
            lines.Add(string.Format(INVARIANT, "{0:0.00} m2 ({1:0.0000} ha), {2:0.00} m", field?.Area ?? 0, (field?.Area ?? 0) / 10000, field?.Length ?? 0));
            var text = new System.Text.StringBuilder();
            // Escaping keeps &, < and quotes in the text from breaking the XML, and xml:space
            // keeps the spaces.
            foreach (string line in lines)
                text.Append("<w:p><w:r><w:t xml:space=\"preserve\">" + System.Security.SecurityElement.Escape(line) + "</w:t></w:r></w:p>");
            using (var zip = System.IO.Compression.ZipFile.Open(outFile, System.IO.Compression.ZipArchiveMode.Update))
            {
                var entry = zip.GetEntry("word/document.xml");
                string xml;
                using (var r = new System.IO.StreamReader(entry.Open())) xml = r.ReadToEnd();
                // Section properties must stay last in the body, so the paragraphs go before the
                // last of them. When there is none, they go before the end of the body.
                int at = xml.LastIndexOf("<w:sectPr", StringComparison.Ordinal);
                if (at < 0) at = xml.LastIndexOf("</w:body>", StringComparison.Ordinal);
                xml = xml.Insert(at, text.ToString());
                // The reader was closed above. The entry is replaced by a new one holding the
                // whole text.
                entry.Delete();
                using (var w = new System.IO.StreamWriter(zip.CreateEntry("word/document.xml").Open())) w.Write(xml);
            }
        }

        /// <summary>The perimeter that memorial rows (from, to, degrees, minutes, seconds, distance, ...) describe from
        /// the origin: azimuths clockwise from north. Each vertex gets its number and a label point 2 units off it.</summary>
        public static (List<Coordinate> coords, List<double> idx, List<Coordinate> labelPts) AGE_MEMORIAL_COORDS(List<List<string>> rows, List<double> origin)
        {
            var coords = new List<Coordinate> { new Coordinate(origin[0], origin[1]) };
            foreach (var row in rows)
            {
                // Degrees, minutes and seconds to radians. Numbers use a decimal point whatever
                // the culture.
                double az = (double.Parse(row[2], INVARIANT) + double.Parse(row[3], INVARIANT) / 60 + double.Parse(row[4], INVARIANT) / 3600) * Math.PI / 180;
                double d = double.Parse(row[5], INVARIANT);
                Coordinate p = coords[coords.Count - 1];
                // Azimuths run clockwise from north, so east takes the sine and north the cosine:
                // 90° and 100 from (0,0) give (100,0). The last point meets the origin only if the
                // traverse closes.
                coords.Add(new Coordinate(p.X + d * Math.Sin(az), p.Y + d * Math.Cos(az)));
            }
            var idx = coords.Select((c, i) => (double)(i + 1)).ToList();
            var labels = coords.Select(c => new Coordinate(c.X + 2, c.Y + 2)).ToList();
            return (coords, idx, labels);
        }

        /// <summary>Dissolves the outlines (coordinates rounded to the decimals) into one outline per merged area.</summary>
        public static List<List<Coordinate>> AGE_MERGE(List<List<Coordinate>> outlines, int decimals)
        {
            // Rounding first makes shared edges that differ only in the last digits coincide, so
            // they dissolve. With decimals 2, both 10.004 and 9.996 become 10.00. Math.Round needs
            // decimals from 0 to 15.
            var rounded = outlines.Select(o => ValidPolygon(o.Select(c => new Coordinate(Math.Round(c.X, decimals), Math.Round(c.Y, decimals)))));
            return ClosedShells(UnionOf(rounded));
        }

        /// <summary>Every n-th point, the first one included.</summary>
        public static List<CoordinateZ> AGE_POINTS_SAMPLING_BYSTEP(List<CoordinateZ> pts, int n) =>
            pts.Where((p, i) => n <= 1 || i % n == 0).ToList();

        /// <summary>Square cells of side cell from the outline's lower-left corner, each clipped to the outline.</summary>
        public static List<List<Coordinate>> AGE_POLYGON_GRID(IEnumerable<Coordinate> boundary, double cell)
        {
            var res = new List<List<Coordinate>>();
            Geometry area = ValidPolygon(boundary);
            // cell must be positive, or the loops below would never end.
            if (area == null || cell <= 0) return res;
            Envelope env = area.EnvelopeInternal;
            // The last row and column reach past the envelope and are clipped: a 25 x 10 outline
            // with cell 10 gives 3 x 1 cells. A cell the outline cuts in two gives two rings, and
            // a cell fully outside gives none.
            for (double y = env.MinY; y < env.MaxY; y += cell)
                for (double x = env.MinX; x < env.MaxX; x += cell)
                    res.AddRange(ClosedShells(area.Intersection(GF.ToGeometry(new Envelope(x, x + cell, y, y + cell)))));
            return res;
        }

        /// <summary>Cuts the fields by strips of the given width along the axes: the parcels left and the road strips.</summary>
        public static (List<List<Coordinate>> fields, List<List<Coordinate>> roads) AGE_ROAD(List<MultiPolygon> fields, List<LineString> axes, double width)
        {
            // Flat caps end each strip square at the axis ends instead of rounding past them. Half
            // the width on each side gives the full width.
            var bp = new NetTopologySuite.Operation.Buffer.BufferParameters { EndCapStyle = NetTopologySuite.Operation.Buffer.EndCapStyle.Flat };
            Geometry road = UnionOf(axes.Select(a => a.Buffer(width / 2, bp)));
            var valid = fields.Select(f => f.IsValid ? (Geometry)f : NetTopologySuite.Geometries.Utilities.GeometryFixer.Fix(f)).ToList();
            var parcels = valid.SelectMany(f => ClosedShells(f.Difference(road))).ToList();
            // Road strips are clipped to the fields, so their parts outside every field are
            // dropped.
            return (parcels, ClosedShells(road.Intersection(UnionOf(valid))));
        }

        /// <summary>One point per grid cell over the outline: the given point (Z kept) nearest the cell's centre.</summary>
        public static Coordinate[] AGE_SAMPLES_BYGRID(Coordinate[] boundary, List<CoordinateZ> pts, double cell)
        {
            Geometry area = ValidPolygon(boundary);
            if (area == null || cell <= 0) return new Coordinate[0];
            Envelope env = area.EnvelopeInternal;
            // Covers keeps points on the outline too. Cells count from the envelope's lower-left
            // corner: with cell 10 and corner (0,0), point (13,7) falls in cell (1,0), whose
            // centre is (15,5). Squared distance is enough to rank. On a tie the earlier point in
            // pts wins, since OrderBy is stable. The chosen CoordinateZ objects keep their Z.
            return pts.Where(p => area.Covers(GF.CreatePoint(p)))
                .GroupBy(p => (Math.Floor((p.X - env.MinX) / cell), Math.Floor((p.Y - env.MinY) / cell)))
                .Select(g => g.OrderBy(p => Math.Pow(p.X - env.MinX - (g.Key.Item1 + 0.5) * cell, 2) + Math.Pow(p.Y - env.MinY - (g.Key.Item2 + 0.5) * cell, 2)).First())
                .Cast<Coordinate>().ToArray();
        }

        /// <summary>Splits the field into parcels of the given area (m2) by cuts square to the start->end direction,
        /// advancing from start; with a road, a strip of roadW is left between parcels. The rest is the last parcel.</summary>
        public static List<List<Coordinate>> AGE_SUBDIVIDE_FIELD(List<Coordinate> field, Coordinate start, Coordinate end, double area, bool hasRoad, double roadW)
        {
            Geometry f = ValidPolygon(field);
            var res = new List<List<Coordinate>>();
            if (f == null) return res;
            double len = start.Distance(end);
            // Unit vector of the cut direction. When start equals end it falls back to +X.
            double ux = len > 0 ? (end.X - start.X) / len : 1, uy = len > 0 ? (end.Y - start.Y) / len : 0;
            // The projections of the field's vertices on the axis give its extent: cur starts at
            // the lowest, tMax is the highest.
            var ts = f.Coordinates.Select(c => (c.X - start.X) * ux + (c.Y - start.Y) * uy).ToList();
            double tMax = ts.Max(), cur = ts.Min(), wide = f.EnvelopeInternal.Diameter * 2 + 1;
            // The band between axis positions a and b, clipped to the field. Its corners lie wide
            // to either side of the axis through start, and wide is twice the envelope diagonal
            // plus one.
            Func<double, double, Geometry> strip = (a, b) => f.Intersection(GF.CreatePolygon(new[] {
                new Coordinate(start.X + ux * a - uy * wide, start.Y + uy * a + ux * wide), new Coordinate(start.X + ux * a + uy * wide, start.Y + uy * a - ux * wide),
                new Coordinate(start.X + ux * b + uy * wide, start.Y + uy * b - ux * wide), new Coordinate(start.X + ux * b - uy * wide, start.Y + uy * b + ux * wide),
                new Coordinate(start.X + ux * a - uy * wide, start.Y + uy * a + ux * wide) }));
            // An area of zero or less gives no parcels.
            while (cur < tMax && area > 0)
            {
                Geometry rest = strip(cur, tMax);
                // The tolerance of one part in a million lets a remainder that equals the target
                // up to rounding become the last parcel, where a further cut would only leave a
                // sliver. Without a road, the field above gives five parcels and the fifth comes
                // from here.
                if (rest.Area <= area * 1.000001) { res.AddRange(ClosedShells(rest)); break; }
                double lo = cur, hi = tMax;
                // The area of strip(cur, mid) never falls as mid grows, so bisection holds. Sixty
                // halvings shrink the bracket by 2^60, below double resolution for any field size.
                for (int k = 0; k < 60; k++)
                {
                    double mid = (lo + hi) / 2;
                    if (strip(cur, mid).Area < area) lo = mid; else hi = mid;
                }
                // hi, not lo, so a parcel is never below the target area.
                res.AddRange(ClosedShells(strip(cur, hi)));
                // With a road, a strip of roadW after each parcel is skipped and never returned.
                // E.g. a 100 x 50 field along the axis, area 1000, road 5: parcels span 0-20,
                // 25-45, 50-70 and 75-95. cur then reaches 100 = tMax, so the last 5 are road and
                // no remainder parcel is made.
                cur = hi + (hasRoad ? roadW : 0);
            }
            return res;
        }

        /// <summary>The outer polygon less its islands, and the area left (m2).</summary>
        public static (Geometry net, double area) AGE_SUBTRACT_ISLANDS(List<Coordinate> outer, List<List<Coordinate>> holes)
        {
            // A degenerate outer ring gives an empty polygon and area 0. Holes outside it change
            // nothing.
            Geometry net = ValidPolygon(outer) ?? GF.CreatePolygon();
            net = net.Difference(UnionOf(holes.Select(ValidPolygon)));
            return (net, net.Area);
        }

        /// <summary>The area of each polygon (m2; open or degenerate ones 0), then the total.</summary>
        public static List<double> AGE_SUM_AREAS(List<List<Coordinate>> polys)
        {
            // A self-crossing ring is repaired first, so its lobes add instead of cancelling.
            var areas = polys.Select(p => ValidPolygon(p)?.Area ?? 0).ToList();
            // The total comes last; an empty list gives just [0].
            areas.Add(areas.Sum());
            return areas;
        }

        /// <summary>Joins the fields that lie within roadW of each other (the road between them filled); the fields
        /// with no neighbour that close come back unchanged.</summary>
        public static (List<List<Coordinate>> merged, List<List<Coordinate>> untouched) AGE_UNION(List<MultiPolygon> fields, double roadW)
        {
            // Empty fields are left out and invalid ones repaired before buffering.
            var valid = fields.Where(f => !f.IsEmpty).Select(f => f.IsValid ? (Geometry)f : NetTopologySuite.Geometries.Utilities.GeometryFixer.Fix(f)).ToList();
            var bp = new NetTopologySuite.Operation.Buffer.BufferParameters { JoinStyle = NetTopologySuite.Operation.Buffer.JoinStyle.Mitre };
            var merged = new List<List<Coordinate>>();
            var untouched = new List<List<Coordinate>>();
            // Growing each field by half the road width makes fields up to roadW apart touch, so
            // their grown shapes union into one part. Mitre joins keep corners sharp, so shrinking
            // back restores them.
            foreach (Polygon grown in PolygonParts(UnionOf(valid.Select(f => f.Buffer(roadW / 2, bp)))))
            {
                // A field belongs to the part holding its interior point. With roadW 0, only
                // fields that touch or overlap share a part.
                var members = valid.Where(f => grown.Intersects(f.InteriorPoint)).ToList();
                // Growing and then shrinking by the same distance fills the gap between members,
                // and the union with the members restores any edge the round trip moved. A lone
                // field comes back as its own outer rings, without islands.
                if (members.Count > 1) merged.AddRange(ClosedShells(grown.Buffer(-roadW / 2, bp).Union(UnionOf(members))));
                else members.ForEach(f => untouched.AddRange(ClosedShells(f)));
            }
            return (merged, untouched);
        }

        static string ToDms(double deg)
        {
            // Rounding to hundredths of a second before splitting carries into minutes and
            // degrees. 12.999999° is 46799.9964 s, rounds to 46800.00 and prints 13°00'00.00"
            // instead of 12°59'60.00". Input is expected in [0, 360).
            double s = Math.Round(deg * 3600, 2);
            int d = (int)(s / 3600), m = (int)((s - d * 3600) / 60);
            return string.Format(INVARIANT, "{0}°{1:00}'{2:00.00}\"", d, m, s - d * 3600 - m * 60);
        }

        /// <summary>The ring's vertices anticlockwise (tipo "H", as GOVER gives it when the dialog's anticlockwise box is
        /// ticked) or clockwise ("A") from the one nearest start; for each
        /// the side to the next: table rows {vertex, distance, coordinates, azimuth, bearing} and memorial rows
        /// {from, to, E, N, azimuth, distance}.</summary>
        public static (List<Coordinate> verts, List<List<string>> table, List<List<string>> memo) AGE_VERTICES_TABLE(List<Coordinate> ring, Coordinate start, string tipo)
        {
            var v = OpenRing(ring.ToArray());
            // The orientation is tested on the ring closed again. "H" wants anticlockwise and any
            // other tipo clockwise; the list is reversed when it differs.
            bool ccw = NetTopologySuite.Algorithm.Orientation.IsCCW(v.Concat(new[] { v[0] }).ToArray());
            if (ccw != (tipo == "H")) v.Reverse();
            // The vertex nearest start becomes P1, and IndexOf takes the first of equal
            // coordinates. The ring must have at least one point.
            int first = v.IndexOf(v.OrderBy(c => c.Distance(start)).First());
            v = v.Skip(first).Concat(v.Take(first)).ToList();
            var table = new List<List<string>>();
            var memo = new List<List<string>>();
            for (int i = 0; i < v.Count; i++)
            {
                Coordinate a = v[i], b = v[(i + 1) % v.Count];
                // Atan2(dx, dy), with east before north, measures clockwise from north, and +360
                // then % 360 brings it into [0, 360). From (0,0) to (-1,1): -45 becomes 315,
                // bearing N 45°00'00.00" W.
                double az = (Math.Atan2(b.X - a.X, b.Y - a.Y) * 180 / Math.PI + 360) % 360;
                // Angle from the nearer of north or south, 0 to 90. Exactly 90 reads N ... E, 180
                // reads S ... E and 270 reads S ... W.
                double q = az <= 90 ? az : az <= 180 ? 180 - az : az <= 270 ? az - 180 : 360 - az;
                string rumo = (az <= 90 || az > 270 ? "N " : "S ") + ToDms(q) + (az <= 180 ? " E" : " W");
                string dist = a.Distance(b).ToString("0.00", INVARIANT);
                table.Add(new List<string> { "P" + (i + 1), dist, string.Format(INVARIANT, "E {0:0.000} N {1:0.000}", a.X, a.Y), ToDms(az), rumo });
                // The "to" vertex wraps, so the last side ends at P1.
                memo.Add(new List<string> { "P" + (i + 1), "P" + ((i + 1) % v.Count + 1), a.X.ToString("0.000", INVARIANT), a.Y.ToString("0.000", INVARIANT), ToDms(az), dist });
            }
            return (v, table, memo);
        }
    }

    public partial class AUTOCAD
    {
        const string AREA_LABEL_BLOCK = "area_de_talhao";

        static Point3d? PickPoint(string key)
        {
            var r = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument.Editor.GetPoint(new Autodesk.AutoCAD.EditorInput.PromptPointOptions(AGK_Translation_Loader.I18n.TXT(key)));
            // Any status other than OK, cancel included, gives null.
            return r.Status == Autodesk.AutoCAD.EditorInput.PromptStatus.OK ? r.Value : (Point3d?)null;
        }

        /// <summary>Writes the area summary at a picked point.</summary>
        public void InserirResumoArea(string area)
        {
            Point3d? p = PickPoint("@GOSUM_string1");
            if (p != null) CriaTexto(area, 2.5, p.Value, 0, TextHorizontalMode.TextLeft, TextVerticalMode.TextVerticalMid);
        }

        /// <summary>Writes the vertex table (vertex, distance, coordinates, azimuth, bearing) from a picked corner
        /// downwards, one text line a row, columns as wide as their longest text.</summary>
        public void InserirTabVertices(List<List<string>> table, List<List<string>> memo, double textH)
        {
            Point3d? p = PickPoint("@VERTICES_string3");
            if (p == null) return;
            // Each table row needs at least five items.
            var rows = new List<List<string>> { new[] { "@VERTICES_col0", "@VERTICES_col1", "@VERTICES_col2", "@VERTICES_col3", "@VERTICES_col4" }.Select(AGK_Translation_Loader.I18n.TXT).ToList() };
            rows.AddRange(table);
            double x = p.Value.X;
            for (int c = 0; c < 5; c++)
            {
                for (int r = 0; r < rows.Count; r++)
                    CriaTexto(rows[r][c], textH, new Point3d(x, p.Value.Y - (r + 1) * textH * 1.8, 0), 0, TextHorizontalMode.TextLeft, TextVerticalMode.TextVerticalMid);
                // Column width is estimated from character count. A longest text of 10 characters
                // at height 2 gives (10 + 2) * 2 * 0.8 = 19.2.
                x += (rows.Max(r => r[c].Length) + 2) * textH * 0.8;
            }
        }

        static List<(int num, string area, double value)> FieldAreaLabels()
        {
            var res = new List<(int, string, double)>();
            Database db = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument.Database;
            using (Transaction tr = db.TransactionManager.StartTransaction())
            {
                foreach (ObjectId id in (BlockTableRecord)tr.GetObject(SymbolUtilityServices.GetBlockModelSpaceId(db), OpenMode.ForRead))
                {
                    // The block name must match exactly. Blocks with fewer than three attributes
                    // are skipped.
                    if (!(tr.GetObject(id, OpenMode.ForRead) is BlockReference br) || br.Name != AREA_LABEL_BLOCK || br.AttributeCollection.Count < 3) continue;
                    var att = br.AttributeCollection.Cast<ObjectId>().Select(a => ((AttributeReference)tr.GetObject(a, OpenMode.ForRead)).TextString).ToList();
                    // Attributes are read in order: number, area text, value. A non-integer number
                    // skips the label, and an unreadable value counts as 0.
                    if (int.TryParse(att[0], out int n))
                        res.Add((n, att[1], double.TryParse(att[2], out double v) ? v : 0));
                }
                tr.Commit();
            }
            return res.OrderBy(r => r.Item1).ToList();
        }

        /// <summary>Table of the numbered fields (their area labels) and the total, from a picked corner downwards.</summary>
        public void InserirTabelaAreas()
        {
            var labels = FieldAreaLabels();
            Point3d? p = PickPoint("@GONUM_string1");
            // The pick comes before the check, so with no labels the pick draws nothing.
            if (p == null || labels.Count == 0) return;
            double h = 2.5, y = p.Value.Y;
            Action<string, string> line = (a, b) =>
            {
                y -= h * 1.8;
                CriaTexto(a, h, new Point3d(p.Value.X, y, 0), 0, TextHorizontalMode.TextLeft, TextVerticalMode.TextVerticalMid);
                CriaTexto(b, h, new Point3d(p.Value.X + 10 * h, y, 0), 0, TextHorizontalMode.TextLeft, TextVerticalMode.TextVerticalMid);
            };
            line(AGK_Translation_Loader.I18n.TXT("@GONUM_col0"), AGK_Translation_Loader.I18n.TXT("@GONUM_col1"));
            // Numbers are padded to two digits: 7 prints "07", 100 stays "100".
            foreach (var l in labels) line(l.num.ToString("00"), l.area);
            // The total's unit is the last word of the first label's area text, so "12.50 ha"
            // gives "ha".
            line("TOTAL", labels.Sum(l => l.value).ToString("0.00") + " " + labels[0].area.Split(' ').Last());
        }

        /// <summary>One more than the highest field number on the drawing's area labels (1 when there is none).</summary>
        public int proximo_numero_talhao()
        {
            var labels = FieldAreaLabels();
            // Gaps are not reused: labels 1, 2 and 5 give 6.
            return labels.Count == 0 ? 1 : labels.Max(l => l.num) + 1;
        }
    }

    /// <summary>Lays out a dialog: a caption (through I18n) and its control per row, buttons below.</summary>
    static class RowLayout
    {
        public static T Row<T>(Form f, string key, T c, ref int y) where T : Control
        {
            f.Controls.Add(new Label { Text = AGK_Translation_Loader.I18n.TXT(key), Location = new System.Drawing.Point(12, y + 3), Size = new Size(200, 22) });
            // A grid keeps its own width; every other control is 140 wide.
            c.Location = new System.Drawing.Point(220, y); c.Width = c is DataGridView ? c.Width : 140;
            f.Controls.Add(c); y += c.Height + 8;
            return c;
        }

        public static NumericUpDown Number(string name, int decimals, decimal max) =>
            new NumericUpDown { Name = name, DecimalPlaces = decimals, Maximum = max, Minimum = 0, TextAlign = HorizontalAlignment.Center };

        public static Button Button(Form f, string name, string key, int x, int y, EventHandler click)
        {
            var b = new Button { Name = name, Text = AGK_Translation_Loader.I18n.TXT(key), Location = new System.Drawing.Point(x, y), Size = new Size(170, 34) };
            b.Click += click; f.Controls.Add(b);
            return b;
        }

        public static void Finish(Form f, string key, int y)
        {
            f.Text = AGK_Translation_Loader.I18n.TXT(key);
            // The 46 below the last row holds the 34-high buttons plus a margin.
            f.ClientSize = new Size(380, y + 46);
            f.FormBorderStyle = FormBorderStyle.FixedDialog; f.MaximizeBox = false; f.MinimizeBox = false;
            f.StartPosition = FormStartPosition.CenterScreen;
            f.KeyPreview = true;
        }

        /// <summary>
        /// The stored text is clamped into the control's range, since NumericUpDown.Value rejects
        /// values outside Minimum..Maximum. It must be a number with a decimal point.
        /// </summary>
        public static decimal Key(string key, string dflt, NumericUpDown n) =>
            Math.Min(n.Maximum, Math.Max(n.Minimum, Convert.ToDecimal(AGENGINE.AGE_GETKEY(key, dflt), AGENGINE.INVARIANT)));
    }

    /// <summary>Area labels of the enclosed areas: text height and whether their polygons are drawn.</summary>
    public partial class AEC : Form
    {
        NumericUpDown nrHText; CheckBox chkCriarPol;

        public AEC()
        {
            int y = 12;
            nrHText = RowLayout.Row(this, "@AEC_lblHText", RowLayout.Number("nrHText", 2, 10000), ref y);
            chkCriarPol = RowLayout.Row(this, "@AEC_chkCriarPol", new CheckBox { Name = "chkCriarPol" }, ref y);
            AcceptButton = RowLayout.Button(this, "btnOK", "@AEC_btnOK", 12, y, (s, e) => Close(new AEC_RET { RETURN = 1, HText = (double)nrHText.Value, CriarPol = chkCriarPol.Checked }));
            CancelButton = RowLayout.Button(this, "btnCancel", "@AEC_btnCancel", 196, y, (s, e) => Close(new AEC_RET { RETURN = 0 }));
            RowLayout.Finish(this, "@AEC_AEC", y);
        }

        protected override void OnLoad(EventArgs e)
        {
            // Reset first, so that closing by the title bar, which bypasses Close(AEC_RET), leaves
            // RETURN 0. The other dialogs do the same.
            AGENGINE._aecRet = new AEC_RET { RETURN = 0 };
            nrHText.Value = RowLayout.Key("AEC_01", "2", nrHText);
            chkCriarPol.Checked = AGENGINE.AGE_GETKEY("AEC_02", "1") == "1";
            base.OnLoad(e);
        }

        void Close(AEC_RET ret)
        {
            if (ret.RETURN == 1)
            {
                AGENGINE.AGE_SETKEY("AEC_01", nrHText.Value.ToString("0.00", AGENGINE.INVARIANT));
                AGENGINE.AGE_SETKEY("AEC_02", chkCriarPol.Checked ? "1" : "0");
            }
            AGENGINE._aecRet = ret;
            DialogResult = ret.RETURN == 1 ? DialogResult.OK : DialogResult.Cancel;
            Close();
        }
    }

    /// <summary>Polygon grid: cell size and what is drawn ("0" cell outlines, "1" cell centroids, "2" both).</summary>
    public partial class GRID : Form
    {
        NumericUpDown nrD; ComboBox cmbOQDES;

        public GRID()
        {
            int y = 12;
            nrD = RowLayout.Row(this, "@GRID_lblD", RowLayout.Number("nrD", 2, 100000), ref y);
            cmbOQDES = RowLayout.Row(this, "@GRID_lblOQDES", new ComboBox { Name = "cmbOQDES", DropDownStyle = ComboBoxStyle.DropDownList }, ref y);
            cmbOQDES.Items.AddRange(new object[] { AGK_Translation_Loader.I18n.TXT("@GRID_string1"), AGK_Translation_Loader.I18n.TXT("@GRID_string2"), AGK_Translation_Loader.I18n.TXT("@GRID_string3") });
            AcceptButton = RowLayout.Button(this, "btnOK", "@GRID_btnOK", 12, y, (s, e) => Close(1));
            CancelButton = RowLayout.Button(this, "btnCancel", "@GRID_btnCancel", 196, y, (s, e) => Close(0));
            RowLayout.Finish(this, "@GRID_GRID", y);
        }

        protected override void OnLoad(EventArgs e)
        {
            AGENGINE._gridRet = new GRID_RET { RETURN = 0 };
            // Raised before the stored value is read, so a stored 0 comes in as 0.01 and the cell
            // size stays positive.
            nrD.Minimum = 0.01m;
            nrD.Value = RowLayout.Key("GRID_01", "10", nrD);
            int.TryParse(AGENGINE.AGE_GETKEY("GRID_02", "0"), out int sel);
            // The stored index is clamped to 0..2, and unreadable text gives 0.
            cmbOQDES.SelectedIndex = Math.Max(0, Math.Min(2, sel));
            base.OnLoad(e);
        }

        void Close(int ret)
        {
            AGENGINE._gridRet = new GRID_RET { RETURN = ret };
            if (ret == 1)
            {
                AGENGINE._gridRet.D = (double)nrD.Value;
                AGENGINE._gridRet.OQDES = cmbOQDES.SelectedIndex.ToString();
                AGENGINE.AGE_SETKEY("GRID_01", nrD.Value.ToString("0.00", AGENGINE.INVARIANT));
                AGENGINE.AGE_SETKEY("GRID_02", AGENGINE._gridRet.OQDES);
            }
            DialogResult = ret == 1 ? DialogResult.OK : DialogResult.Cancel;
            Close();
        }
    }

    /// <summary>Memorial table: one row a side (from, to, degrees, minutes, seconds of the azimuth, distance) and the
    /// origin. OK gives RETURN 1 with rows that also carry the azimuth and distance texts; the pick button RETURN 2
    /// (the command asks for the origin and opens the dialog again, with its rows).</summary>
    public partial class MEMORIAL : Form
    {
        public static List<double> ORIGEM;
        DataGridView dgv; TextBox txtX, txtY;

        public MEMORIAL()
        {
            int y = 12;
            dgv = new DataGridView { Name = "dgv", Width = 356, Height = 220, AllowUserToAddRows = true };
            foreach (string c in new[] { "De", "Para", "Graus", "Min", "Seg", "Dist" })
                dgv.Columns.Add("col" + c, AGK_Translation_Loader.I18n.TXT("@MEMORIAL_col" + c));
            dgv.Location = new System.Drawing.Point(12, y); Controls.Add(dgv); y += 228;
            txtX = RowLayout.Row(this, "@MEMORIAL_lblX", new TextBox { Name = "txtX" }, ref y);
            txtY = RowLayout.Row(this, "@MEMORIAL_lblY", new TextBox { Name = "txtY" }, ref y);
            RowLayout.Button(this, "btnPick", "@MEMORIAL_btnPick", 12, y, (s, e) => Close(2)); y += 42;
            AcceptButton = RowLayout.Button(this, "btnOK", "@MEMORIAL_btnOK", 12, y, (s, e) => Close(1));
            CancelButton = RowLayout.Button(this, "btnCancel", "@MEMORIAL_btnCancel", 196, y, (s, e) => Close(0));
            RowLayout.Finish(this, "@MEMORIAL_MEMORIAL", y);
        }

        protected override void OnLoad(EventArgs e)
        {
            var origin = ORIGEM ?? new List<double> { 0, 0 };
            txtX.Text = origin[0].ToString("0.000", AGENGINE.INVARIANT);
            txtY.Text = origin[1].ToString("0.000", AGENGINE.INVARIANT);
            // The rows from the last close refill the grid, so typed rows survive the pick round
            // trip. Take(6) leaves out the two texts that Close appends.
            foreach (var row in AGENGINE._memorialRet.DADOS ?? new List<List<string>>())
                dgv.Rows.Add(row.Take(6).Cast<object>().ToArray());
            base.OnLoad(e);
        }

        void Close(int ret)
        {
            var rows = new List<List<string>>();
            foreach (DataGridViewRow r in dgv.Rows)
            {
                if (r.IsNewRow) continue;
                var row = r.Cells.Cast<DataGridViewCell>().Select(c => Convert.ToString(c.Value, AGENGINE.INVARIANT) ?? "").ToList();
                // Index 6 holds the azimuth text and 7 the distance text; empty cells became "".
                row.Add(string.Format("Az {0}°{1}'{2}\"", row[2], row[3], row[4]));
                row.Add(row[5] + " m");
                rows.Add(row);
            }
            // The boxes are read only on OK. The pick button passes the previous origin on.
            if (ret == 1) ORIGEM = new List<double> { double.Parse(txtX.Text, AGENGINE.INVARIANT), double.Parse(txtY.Text, AGENGINE.INVARIANT) };
            AGENGINE._memorialRet = new MEMORIAL_RET { RETURN = ret, DADOS = rows, ORIGEM = ORIGEM };
            DialogResult = ret == 0 ? DialogResult.Cancel : DialogResult.OK;
            Close();
        }
    }

    /// <summary>Field numbering: first number (preset to the next free one) and the area unit; OK numbers the fields
    /// (RETURN 1), the table button makes the area table (RETURN 2).</summary>
    public partial class NUMBERING : Form
    {
        public static int PROXNUM;
        NumericUpDown nrInicial; ComboBox cmbUni;

        public NUMBERING()
        {
            int y = 12;
            nrInicial = RowLayout.Row(this, "@NUMBERING_lblNroInicial", RowLayout.Number("nrInicial", 0, 100000), ref y);
            cmbUni = RowLayout.Row(this, "@NUMBERING_lblUniArea", new ComboBox { Name = "cmbUni", DropDownStyle = ComboBoxStyle.DropDownList }, ref y);
            cmbUni.Items.AddRange(new object[] { "m", "ha", "ac" });
            RowLayout.Button(this, "btnTable", "@NUMBERING_btnTable", 12, y, (s, e) => Close(2)); y += 42;
            AcceptButton = RowLayout.Button(this, "btnOK", "@NUMBERING_btnOK", 12, y, (s, e) => Close(1));
            CancelButton = RowLayout.Button(this, "btnCancel", "@NUMBERING_btnCancel", 196, y, (s, e) => Close(0));
            RowLayout.Finish(this, "@NUMBERING_NUMBERING", y);
        }

        protected override void OnLoad(EventArgs e)
        {
            AGENGINE._numberingRet = new NUMBERING_RET { RETURN = 0 };
            nrInicial.Minimum = 1;
            // Minimum 1 is set first, and PROXNUM is clamped to 1..100000.
            nrInicial.Value = Math.Max(1, Math.Min(100000, PROXNUM));
            cmbUni.SelectedItem = AGENGINE.AGE_GETKEY("NUMBERING_01", "ha");
            // An unknown stored unit falls back to "ha".
            if (cmbUni.SelectedIndex < 0) cmbUni.SelectedIndex = 1;
            base.OnLoad(e);
        }

        void Close(int ret)
        {
            AGENGINE._numberingRet = new NUMBERING_RET { RETURN = ret, NroInicial = (int)nrInicial.Value, UniArea = (string)cmbUni.SelectedItem };
            // The unit is saved for the table button too.
            if (ret != 0) AGENGINE.AGE_SETKEY("NUMBERING_01", (string)cmbUni.SelectedItem);
            DialogResult = ret == 0 ? DialogResult.Cancel : DialogResult.OK;
            Close();
        }
    }

    /// <summary>Roads: width, keep the originals, delete the axes; create roads (RETURN 1) or join fields (RETURN 2).</summary>
    public partial class ROADS : Form
    {
        NumericUpDown nrWidth; CheckBox chkKeep, chkDel;

        public ROADS()
        {
            int y = 12;
            nrWidth = RowLayout.Row(this, "@ROADS_lblWidth", RowLayout.Number("nrWidth", 2, 10000), ref y);
            chkKeep = RowLayout.Row(this, "@ROADS_chkKeep", new CheckBox { Name = "chkKeep" }, ref y);
            chkDel = RowLayout.Row(this, "@ROADS_chkDel", new CheckBox { Name = "chkDel" }, ref y);
            RowLayout.Button(this, "btnCreate", "@ROADS_btnCreate", 12, y, (s, e) => Close(1));
            RowLayout.Button(this, "btnJoin", "@ROADS_btnJoin", 196, y, (s, e) => Close(2)); y += 42;
            // Only cancel is bound to a key; Enter starts neither create nor join.
            CancelButton = RowLayout.Button(this, "btnCancel", "@ROADS_btnCancel", 196, y, (s, e) => Close(0));
            RowLayout.Finish(this, "@ROADS_ROADS", y);
        }

        protected override void OnLoad(EventArgs e)
        {
            AGENGINE._roadsRet = new ROADS_RET { RETURN = 0 };
            nrWidth.Value = RowLayout.Key("ROADS_01", "6", nrWidth);
            chkKeep.Checked = AGENGINE.AGE_GETKEY("ROADS_02", "0") == "1";
            chkDel.Checked = AGENGINE.AGE_GETKEY("ROADS_03", "0") == "1";
            base.OnLoad(e);
        }

        void Close(int ret)
        {
            AGENGINE._roadsRet = new ROADS_RET { RETURN = ret, RoadWidth = (double)nrWidth.Value, RoadKeep = chkKeep.Checked, RoadDel = chkDel.Checked };
            if (ret != 0)
            {
                AGENGINE.AGE_SETKEY("ROADS_01", nrWidth.Value.ToString("0.00", AGENGINE.INVARIANT));
                AGENGINE.AGE_SETKEY("ROADS_02", chkKeep.Checked ? "1" : "0");
                AGENGINE.AGE_SETKEY("ROADS_03", chkDel.Checked ? "1" : "0");
            }
            DialogResult = ret == 0 ? DialogResult.Cancel : DialogResult.OK;
            Close();
        }
    }

    /// <summary>Field subdivision: the field's area (ATOT, m2) shown, the parcel area (m2) and an optional road width.</summary>
    public partial class SPLIT : Form
    {
        public static double ATOT;
        Label lblATOT; NumericUpDown nrArea, nrRoadW; CheckBox chkRoad;

        public SPLIT()
        {
            int y = 12;
            lblATOT = RowLayout.Row(this, "@SPLIT_lblATOT", new Label { Name = "lblATOT" }, ref y);
            nrArea = RowLayout.Row(this, "@SPLIT_lblArea", RowLayout.Number("nrArea", 2, 1000000000), ref y);
            chkRoad = RowLayout.Row(this, "@SPLIT_chkRoad", new CheckBox { Name = "chkRoad" }, ref y);
            nrRoadW = RowLayout.Row(this, "@SPLIT_lblRoadW", RowLayout.Number("nrRoadW", 2, 10000), ref y);
            AcceptButton = RowLayout.Button(this, "btnOK", "@SPLIT_btnOK", 12, y, (s, e) => Close(1));
            CancelButton = RowLayout.Button(this, "btnCancel", "@SPLIT_btnCancel", 196, y, (s, e) => Close(0));
            RowLayout.Finish(this, "@SPLIT_SPLIT", y);
        }

        protected override void OnLoad(EventArgs e)
        {
            AGENGINE._splitRet = new SPLIT_RET { RETURN = 0 };
            lblATOT.Text = ATOT.ToString("0.00", AGENGINE.INVARIANT) + " m2 (" + (ATOT / 10000).ToString("0.0000", AGENGINE.INVARIANT) + " ha)";
            // Maximum follows the field's area, and is at least 0.01 so it never falls below
            // Minimum. It is set before Value, so a stored area larger than this field is clamped
            // to it. The default is half the field.
            nrArea.Maximum = Math.Max(0.01m, (decimal)ATOT);
            nrArea.Value = RowLayout.Key("SPLIT_01", (ATOT / 2).ToString(AGENGINE.INVARIANT), nrArea);
            chkRoad.Checked = AGENGINE.AGE_GETKEY("SPLIT_02", "0") == "1";
            nrRoadW.Value = RowLayout.Key("SPLIT_03", "6", nrRoadW);
            base.OnLoad(e);
        }

        void Close(int ret)
        {
            AGENGINE._splitRet = new SPLIT_RET { RETURN = ret, AREA = (double)nrArea.Value, HASROAD = chkRoad.Checked, ROADW = (double)nrRoadW.Value };
            if (ret == 1)
            {
                AGENGINE.AGE_SETKEY("SPLIT_01", nrArea.Value.ToString("0.00", AGENGINE.INVARIANT));
                AGENGINE.AGE_SETKEY("SPLIT_02", chkRoad.Checked ? "1" : "0");
                AGENGINE.AGE_SETKEY("SPLIT_03", nrRoadW.Value.ToString("0.00", AGENGINE.INVARIANT));
            }
            DialogResult = ret == 1 ? DialogResult.OK : DialogResult.Cancel;
            Close();
        }
    }

    /// <summary>Vertex table: text height, direction, vertex numbers and side labels (0 none, 1 distance, 2 distance
    /// and azimuth, 3 distance and bearing); the table button gives RETURN 1, the memorial button RETURN 2.</summary>
    public partial class VERTICES : Form
    {
        NumericUpDown nrHText; CheckBox chkAntiH, chkNumerarV; ComboBox cmbLabelSegs;

        public VERTICES()
        {
            int y = 12;
            nrHText = RowLayout.Row(this, "@VERTICES_lblHText", RowLayout.Number("nrHText", 2, 10000), ref y);
            chkAntiH = RowLayout.Row(this, "@VERTICES_chkAntiH", new CheckBox { Name = "chkAntiH" }, ref y);
            chkNumerarV = RowLayout.Row(this, "@VERTICES_chkNumerarV", new CheckBox { Name = "chkNumerarV" }, ref y);
            cmbLabelSegs = RowLayout.Row(this, "@VERTICES_lblLabelSegs", new ComboBox { Name = "cmbLabelSegs", DropDownStyle = ComboBoxStyle.DropDownList }, ref y);
            for (int i = 0; i < 4; i++) cmbLabelSegs.Items.Add(AGK_Translation_Loader.I18n.TXT("@VERTICES_seg" + i));
            RowLayout.Button(this, "btnTable", "@VERTICES_btnTable", 12, y, (s, e) => Close(1));
            RowLayout.Button(this, "btnMemorial", "@VERTICES_btnMemorial", 196, y, (s, e) => Close(2)); y += 42;
            CancelButton = RowLayout.Button(this, "btnCancel", "@VERTICES_btnCancel", 196, y, (s, e) => Close(0));
            RowLayout.Finish(this, "@VERTICES_VERTICES", y);
        }

        protected override void OnLoad(EventArgs e)
        {
            AGENGINE._verticesRet = new VERTICES_RET { RETURN = 0 };
            nrHText.Value = RowLayout.Key("VERTICES_01", "2", nrHText);
            chkAntiH.Checked = AGENGINE.AGE_GETKEY("VERTICES_02", "0") == "1";
            chkNumerarV.Checked = AGENGINE.AGE_GETKEY("VERTICES_03", "1") == "1";
            int.TryParse(AGENGINE.AGE_GETKEY("VERTICES_04", "1"), out int segs);
            // Clamped to the four label choices.
            cmbLabelSegs.SelectedIndex = Math.Max(0, Math.Min(3, segs));
            base.OnLoad(e);
        }

        void Close(int ret)
        {
            // Both buttons save the settings.
            AGENGINE._verticesRet = new VERTICES_RET { RETURN = ret, HText = (double)nrHText.Value, AntiH = chkAntiH.Checked, NumerarV = chkNumerarV.Checked, LabelSegs = cmbLabelSegs.SelectedIndex };
            if (ret != 0)
            {
                AGENGINE.AGE_SETKEY("VERTICES_01", nrHText.Value.ToString("0.00", AGENGINE.INVARIANT));
                AGENGINE.AGE_SETKEY("VERTICES_02", chkAntiH.Checked ? "1" : "0");
                AGENGINE.AGE_SETKEY("VERTICES_03", chkNumerarV.Checked ? "1" : "0");
                AGENGINE.AGE_SETKEY("VERTICES_04", cmbLabelSegs.SelectedIndex.ToString());
            }
            DialogResult = ret == 0 ? DialogResult.Cancel : DialogResult.OK;
            Close();
        }
    }

    public class AEC_RET
    {
        public int RETURN;
        public double HText;
        public bool CriarPol;
    }

    public class GRID_RET
    {
        public int RETURN;
        public double D;
        public string OQDES;
    }

    public class MEMORIAL_RET
    {
        public int RETURN;
        public List<List<string>> DADOS;
        public List<double> ORIGEM;
    }

    public class NUMBERING_RET
    {
        public int RETURN;
        public int NroInicial;
        public string UniArea;
    }

    public class ROADS_RET
    {
        public int RETURN;
        public double RoadWidth;
        public bool RoadKeep;
        public bool RoadDel;
    }

    public class SPLIT_RET
    {
        public int RETURN;
        public double AREA;
        public double ROADW;
        public bool HASROAD;
    }

    public class VERTICES_RET
    {
        public int RETURN;
        public double HText;
        public bool AntiH;
        public bool NumerarV;
        public int LabelSegs;
    }
}
