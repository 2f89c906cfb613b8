// Terrain (own DTM) & imagery: engine members, dialogs, result holders and AUTOCAD helpers.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using NetTopologySuite.Geometries;
using NetTopologySuite.Triangulate;
using Tri = NetTopologySuite.Triangulate.Tri.Tri;
using Coordinate = NetTopologySuite.Geometries.Coordinate;
using Point = NetTopologySuite.Geometries.Point;
using Polyline = Autodesk.AutoCAD.DatabaseServices.Polyline;

namespace AGE
{
    public static partial class AGENGINE
    {
        public static DTM_RET _dtmRet = new DTM_RET();
        public static IMAGEORREF_RET _imageorrefRet = new IMAGEORREF_RET();
        public static SURFACE_RET _surfaceRet = new SURFACE_RET();

        /// <summary>Maximum triangle edge of the DTM (DTM_09): AGE_DTM_CREATE drops longer triangles when asked.</summary>
        public static double AGE_TERRAIN_MAXEDGE;
        /// <summary>The current DTM points (the terrain points layer, clipped by the masks when asked).</summary>
        public static List<CoordinateZ> AGE_TERRAIN_POINTS = new List<CoordinateZ>();
        /// <summary>The current DTM triangulation of AGE_TERRAIN_POINTS.</summary>
        public static List<Tri> AGE_TERRAIN_TRIANGLES = new List<Tri>();
        /// <summary>
        /// The georeference of the last image AGE_READ_IMAGE_INFO read: [0] width and [1] height in pixels, [2] EPSG
        /// code of its coordinate system ("0" when it names none), [3] its model type (PROJECTED, GEOGRAPHIC, GEOCENTRIC
        /// or UNKNOWN), [4] and [5] the pixel size across and down, [6] and [7] the upper-left corner X and Y, [8] the
        /// rotation of its rows (radians, counter-clockwise).
        /// </summary>
        public static string[] IMGCSYSDATA;

        /// <summary>
        /// The elevation points of the window min-max from the maps service, whose address is the setting AGE_MAPS_URL
        /// (environment; by default this machine, http://127.0.0.1:8773/): GET elevation?bbox=minX,minY,maxX,maxY&amp;epsg=N
        /// answers a JSON array of [x, y, z] in that coordinate system. A point outside the window is left out.
        /// </summary>
        public static List<CoordinateZ> AE_READ_MAPS(Coordinate min, Coordinate max, int epsg)
        {
            string bbox = string.Join(",", new[] { min.X, min.Y, max.X, max.Y }.Select(v => v.ToString("R", INVARIANT)));
            string json;
            using (var web = new System.Net.WebClient())
                json = web.DownloadString(MapsUrl() + "elevation?bbox=" + bbox + "&epsg=" + epsg);
            var env = new Envelope(min, max);
            return Newtonsoft.Json.Linq.JArray.Parse(json).Select(p => new CoordinateZ((double)p[0], (double)p[1], (double)p[2]))
                .Where(c => env.Covers(c)).ToList();
        }

        internal static string MapsUrl()
        {
            string url = Environment.GetEnvironmentVariable("AGE_MAPS_URL");
            url = string.IsNullOrEmpty(url) ? "http://127.0.0.1:8773/" : url;
            return url.EndsWith("/") ? url : url + "/";
        }

        /// <summary>The contours every dv of the Delaunay triangulation of pts, triangles with an edge longer than maxTri left out (0: none).</summary>
        public static List<CNIVEL> AGE_CREATE_CONTOURS(List<CoordinateZ> pts, double dv, double maxTri) =>
            AGE_DTM_CONTOURS(Triangulate(pts, maxTri), dv);

        /// <summary>The outer boundaries (closed rings) of the surface AGE_TERRAIN_TRIANGLES covers, one per separate part.</summary>
        public static List<List<Coordinate>> AGE_DTM_BOUNDARY()
        {
            var gf = new GeometryFactory();
            var union = NetTopologySuite.Operation.Union.UnaryUnionOp.Union(AGE_TERRAIN_TRIANGLES.Select(t => (Geometry)t.ToPolygon(gf)).ToList());
            var res = new List<List<Coordinate>>();
            for (int i = 0; union != null && i < union.NumGeometries; i++)
                if (union.GetGeometryN(i) is Polygon p) res.Add(p.ExteriorRing.Coordinates.Select(c => new Coordinate(c.X, c.Y)).ToList());
            return res;
        }

        /// <summary>
        /// The contour lines of the triangles at every multiple of dv between their lowest and highest points, each the
        /// crossings of that level joined into polylines (closed where they close). A vertex at the level counts as
        /// above it, so a contour through a vertex is drawn once and a flat triangle gives none. No contours when dv is not positive.
        /// </summary>
        public static List<CNIVEL> AGE_DTM_CONTOURS(List<Tri> tris, double dv)
        {
            var res = new List<CNIVEL>();
            if (dv <= 0 || tris == null || tris.Count == 0) return res;
            var zs = tris.SelectMany(t => new[] { t.GetCoordinate(0).Z, t.GetCoordinate(1).Z, t.GetCoordinate(2).Z }).Where(z => !double.IsNaN(z)).ToList();
            if (zs.Count == 0) return res;
            for (long k = (long)Math.Ceiling(zs.Min() / dv); k * dv <= zs.Max(); k++)
            {
                double level = Math.Round(k * dv, 9);
                var segs = new List<List<CoordinateZ>>();
                foreach (Tri t in tris)
                {
                    var cross = new List<CoordinateZ>();
                    for (int i = 0; i < 3; i++)
                    {
                        Coordinate a = t.GetCoordinate(i), b = t.GetCoordinate((i + 1) % 3);
                        if ((a.Z >= level) == (b.Z >= level)) continue;
                        if (a.CompareTo(b) > 0) { var x = a; a = b; b = x; }    // the same point from both triangles of an edge
                        double f = (level - a.Z) / (b.Z - a.Z);
                        cross.Add(new CoordinateZ(a.X + f * (b.X - a.X), a.Y + f * (b.Y - a.Y), level));
                    }
                    if (cross.Count == 2 && !cross[0].Equals2D(cross[1])) segs.Add(cross);
                }
                foreach (var line in AGK_JOIN_LINES(segs)) res.Add(new CNIVEL { COORDS = line, COTA = level });
            }
            return res;
        }

        /// <summary>The Delaunay triangulation of AGE_TERRAIN_POINTS; with limitEdges, without triangles that have an edge longer than AGE_TERRAIN_MAXEDGE.</summary>
        public static List<Tri> AGE_DTM_CREATE(bool limitEdges) => Triangulate(AGE_TERRAIN_POINTS, limitEdges ? AGE_TERRAIN_MAXEDGE : 0);

        /// <summary>
        /// The surface cut to the mask: the points of AGE_TERRAIN_POINTS inside it (or on it), with the points where its
        /// outline lies on the surface - its vertices and its crossings with the triangles' edges - at the surface's
        /// elevation there, so that the surface rebuilt from them ends at the mask.
        /// </summary>
        public static List<CoordinateZ> AGE_DTM_CUT_SURFACE(List<Coordinate> mask)
        {
            var ring = mask.Select(c => new Coordinate(c.X, c.Y)).ToList();
            if (ring.Count < 3) return new List<CoordinateZ>();
            if (!ring[0].Equals2D(ring[ring.Count - 1])) ring.Add(ring[0].Copy());
            var gf = new GeometryFactory();
            var inside = NetTopologySuite.Geometries.Prepared.PreparedGeometryFactory.Prepare(gf.CreatePolygon(ring.ToArray()));
            var res = AGE_TERRAIN_POINTS.Where(p => inside.Covers(gf.CreatePoint(p))).ToList();
            void Add(Coordinate c, double z) { if (!double.IsNaN(z) && !res.Any(p => p.Equals2D(c, 1e-9))) res.Add(new CoordinateZ(c.X, c.Y, z)); }
            var li = new NetTopologySuite.Algorithm.RobustLineIntersector();
            for (int s = 0; s < ring.Count - 1; s++)
            {
                Tri on = TriAt(AGE_TERRAIN_TRIANGLES, ring[s]);
                if (on != null) Add(ring[s], ZAt(on, ring[s]));
                foreach (Tri t in AGE_TERRAIN_TRIANGLES)
                    for (int i = 0; i < 3; i++)
                    {
                        Coordinate a = t.GetCoordinate(i), b = t.GetCoordinate((i + 1) % 3);
                        li.ComputeIntersection(ring[s], ring[s + 1], a, b);
                        if (li.IntersectionNum != 1) continue;
                        Coordinate x = li.GetIntersection(0);
                        Add(x, a.Z + (b.Z - a.Z) * a.Distance(x) / a.Distance(b));
                    }
            }
            return res;
        }

        /// <summary>The surface's elevation at p (on the plane of its triangle there); 0 when p lies off the surface.</summary>
        public static double AGE_DTM_ELE_FROM_PT(Coordinate p)
        {
            Tri t = TriAt(AGE_TERRAIN_TRIANGLES, p);
            return t == null ? 0 : ZAt(t, p);
        }

        /// <summary>The points with the surface's elevation at each (Z, ordinate 2); points off the surface are left out.</summary>
        public static List<Coordinate> AGE_DTM_SAMPLE_ELEVATIONS(List<Tri> tris, List<Coordinate> pts)
        {
            var res = new List<Coordinate>();
            foreach (var p in pts)
            {
                Tri t = TriAt(tris, p);
                if (t != null) res.Add(new CoordinateZ(p.X, p.Y, ZAt(t, p)));
            }
            return res;
        }

        /// <summary>
        /// The way water runs on the triangle: ang, the direction of steepest descent (radians from the X axis); slope,
        /// the fall per unit of horizontal run that way; centre, the triangle's centroid; p2, the arrow's tip, len/2
        /// from the centre that way; len, an arrow length that keeps it inside the triangle (1.5 times the distance
        /// from the centroid to the nearest side). A flat triangle has no such direction: angle, slope and length 0.
        /// </summary>
        public static (double ang, double slope, Coordinate centre, Coordinate p2, double len) AGE_DTM_TRIANGLE_NATURAL_SLOPE(Tri t)
        {
            Coordinate a = t.GetCoordinate(0), b = t.GetCoordinate(1), c = t.GetCoordinate(2);
            var centre = new CoordinateZ((a.X + b.X + c.X) / 3, (a.Y + b.Y + c.Y) / 3, (a.Z + b.Z + c.Z) / 3);
            double nx = (b.Y - a.Y) * (c.Z - a.Z) - (b.Z - a.Z) * (c.Y - a.Y);
            double ny = (b.Z - a.Z) * (c.X - a.X) - (b.X - a.X) * (c.Z - a.Z);
            double nz = (b.X - a.X) * (c.Y - a.Y) - (b.Y - a.Y) * (c.X - a.X);
            double gx = nz == 0 ? 0 : -nx / nz, gy = nz == 0 ? 0 : -ny / nz;     // the plane's dz/dx, dz/dy
            double slope = Math.Sqrt(gx * gx + gy * gy);
            if (slope < 1e-12) return (0, 0, centre, centre.Copy(), 0);
            double ang = Math.Atan2(-gy, -gx);
            double len = 1.5 * new[] { (a, b), (b, c), (c, a) }.Min(e => NetTopologySuite.Algorithm.DistanceComputer.PointToSegment(centre, e.Item1, e.Item2));
            return (ang, slope, centre, PolarPoint(centre, ang, len / 2), len);
        }

        /// <summary>The triangle of AGE_TERRAIN_TRIANGLES that holds p (on its sides too), or null.</summary>
        public static Tri AGE_DTM_TRI_FROM_PT(Coordinate p) => TriAt(AGE_TERRAIN_TRIANGLES, p);

        /// <summary>
        /// Reads the GeoTIFF tif (AGE_READ_IMAGE_INFO) and makes what is asked of it: img, a bitmap of its pixels (imgType
        /// BMP, PNG or JPG; its size times scaling) beside it; pts, the points of every sampling-th pixel across and down,
        /// at the pixel's centre with its first band's value as Z; csv and shp, those points as a CSV (x;y;z) and a point
        /// shapefile (VALUE) beside it. Returns the bitmap's path ("NULL" when none), the upper-left corner [x, y], the
        /// image's width and height in drawing units, the pixel size, the bitmap's width and height in pixels, the
        /// rotation (radians) and the points [x, y, z].
        /// </summary>
        public static (string FILE, List<double> COORDS_DXF, double RESOLUTION_DXF, double RESOLUTION_SCALED, double, double, double, double, List<List<double>>) AGE_IMAGE_PROCESSING(string tif, bool csv, bool shp, bool img, bool pts, int sampling, double scaling, string imgType)
        {
            AGE_READ_IMAGE_INFO(tif);
            int w = int.Parse(IMGCSYSDATA[0]), h = int.Parse(IMGCSYSDATA[1]);
            double sx = double.Parse(IMGCSYSDATA[4], INVARIANT), sy = double.Parse(IMGCSYSDATA[5], INVARIANT);
            double ox = double.Parse(IMGCSYSDATA[6], INVARIANT), oy = double.Parse(IMGCSYSDATA[7], INVARIANT), rot = double.Parse(IMGCSYSDATA[8], INVARIANT);
            double[][,] bands = ReadBands(tif);
            string stem = Path.Combine(Path.GetDirectoryName(tif), Path.GetFileNameWithoutExtension(tif));
            var points = new List<List<double>>();
            if (pts || csv || shp)
            {
                int step = Math.Max(1, sampling);
                for (int r = 0; r < h; r += step)
                    for (int c = 0; c < w; c += step)
                    {
                        // pixel centre, along the rows (rotated by rot) and down the columns
                        double u = (c + 0.5) * sx, v = (r + 0.5) * sy;
                        points.Add(new List<double> { ox + u * Math.Cos(rot) + v * Math.Sin(rot), oy + u * Math.Sin(rot) - v * Math.Cos(rot), bands[0][r, c] });
                    }
            }
            if (csv) File.WriteAllLines(stem + ".csv", new[] { "X;Y;Z" }.Concat(points.Select(p => string.Join(";", p.Select(v => v.ToString("0.######", INVARIANT))))));
            if (shp)
            {
                var fs = new Teltano.GeoAPI.Featureset(Teltano.GeoAPI.GeometryType.Point) { EPSG = int.Parse(IMGCSYSDATA[2]) };
                foreach (var p in points)
                    fs.AddFeature(new Teltano.GeoAPI.Point { X = p[0], Y = p[1], Z = p[2], Attributes = new List<Teltano.GeoAPI.Attribute> { new Teltano.GeoAPI.Attribute("VALUE", p[2]) } });
                Teltano.Shapefile.Writer.SaveAsSHP_NTS(fs, stem + ".shp");
            }
            string file = "NULL";
            int bw = Math.Max(1, (int)Math.Round(w * (scaling > 0 ? scaling : 1))), bh = Math.Max(1, (int)Math.Round(h * (scaling > 0 ? scaling : 1)));
            if (img)
            {
                string type = (imgType ?? "BMP").Trim().ToUpperInvariant();
                var format = type == "PNG" ? System.Drawing.Imaging.ImageFormat.Png : type == "JPG" || type == "JPEG" ? System.Drawing.Imaging.ImageFormat.Jpeg : System.Drawing.Imaging.ImageFormat.Bmp;
                file = stem + "." + (type == "PNG" || type == "JPG" ? type.ToLowerInvariant() : type == "JPEG" ? "jpg" : "bmp");
                using (var bmp = ToBitmap(bands, bw, bh)) bmp.Save(file, format);
            }
            return (file, new List<double> { ox, oy }, w * sx, h * sy, sx, bw, bh, rot, points);
        }

        /// <summary>
        /// Reads the GeoTIFF header of tif into IMGCSYSDATA: its size, its model type and EPSG code (GeoKey directory:
        /// GTModelType, ProjectedCSType or GeographicType) and where its pixels lie (ModelTransformation, else
        /// ModelTiepoint with ModelPixelScale). An image without them is not georeferenced: code "0", type UNKNOWN.
        /// </summary>
        public static void AGE_READ_IMAGE_INFO(string tif)
        {
            using (var t = BitMiracle.LibTiff.Classic.Tiff.Open(tif, "r"))
            {
                if (t == null) throw new IOException("Not a TIFF image: " + tif);
                int w = t.GetField(BitMiracle.LibTiff.Classic.TiffTag.IMAGEWIDTH)[0].ToInt(), h = t.GetField(BitMiracle.LibTiff.Classic.TiffTag.IMAGELENGTH)[0].ToInt();
                short[] keys = t.GetField(BitMiracle.LibTiff.Classic.TiffTag.GEOTIFF_GEOKEYDIRECTORYTAG)?[1].ToShortArray() ?? new short[4];
                int Key(int id)
                {
                    for (int i = 4; i + 3 < keys.Length; i += 4)
                        if (keys[i] == id && keys[i + 1] == 0) return (ushort)keys[i + 3];
                    return 0;
                }
                int model = Key(1024), code = model == 1 ? Key(3072) : model == 2 ? Key(2048) : 0;
                double[] m = t.GetField(BitMiracle.LibTiff.Classic.TiffTag.GEOTIFF_MODELTRANSFORMATIONTAG)?[1].ToDoubleArray();
                double[] tie = t.GetField(BitMiracle.LibTiff.Classic.TiffTag.GEOTIFF_MODELTIEPOINTTAG)?[1].ToDoubleArray();
                double[] scale = t.GetField(BitMiracle.LibTiff.Classic.TiffTag.GEOTIFF_MODELPIXELSCALETAG)?[1].ToDoubleArray();
                double sx = 1, sy = 1, ox = 0, oy = 0, rot = 0;
                if (m != null && m.Length >= 8)
                {
                    sx = Math.Sqrt(m[0] * m[0] + m[4] * m[4]); sy = Math.Sqrt(m[1] * m[1] + m[5] * m[5]);
                    ox = m[3]; oy = m[7]; rot = Math.Atan2(m[4], m[0]);
                }
                else if (tie != null && tie.Length >= 6 && scale != null && scale.Length >= 2)
                {
                    sx = scale[0]; sy = scale[1];
                    ox = tie[3] - tie[0] * sx; oy = tie[4] + tie[1] * sy;
                }
                string type = model == 1 ? "PROJECTED" : model == 2 ? "GEOGRAPHIC" : model == 3 ? "GEOCENTRIC" : "UNKNOWN";
                IMGCSYSDATA = new[] { w.ToString(INVARIANT), h.ToString(INVARIANT), code.ToString(INVARIANT), type }
                    .Concat(new[] { sx, sy, ox, oy, rot }.Select(v => v.ToString("R", INVARIANT))).ToArray();
            }
        }

        /// <summary>
        /// The contour segments (two points each, in any order and direction) chained into polylines where their ends meet
        /// (within a millionth of a unit); a chain whose ends meet comes back closed (first point repeated).
        /// </summary>
        public static IEnumerable<List<Coordinate>> AGK_JOIN_LINES(List<List<CoordinateZ>> segs)
        {
            var gf = new GeometryFactory();
            var snapped = new Dictionary<(long, long), Coordinate>();
            Coordinate Snap(Coordinate c)
            {
                var key = ((long)Math.Round(c.X * 1e6), (long)Math.Round(c.Y * 1e6));
                if (!snapped.TryGetValue(key, out var s)) snapped[key] = s = new Coordinate(c.X, c.Y);
                return s;
            }
            var merger = new NetTopologySuite.Operation.Linemerge.LineMerger();
            foreach (var seg in segs)
            {
                var line = seg.Select(Snap).ToList();
                for (int i = line.Count - 1; i > 0; i--) if (line[i].Equals2D(line[i - 1])) line.RemoveAt(i);
                if (line.Count > 1) merger.Add(gf.CreateLineString(line.ToArray()));
            }
            return merger.GetMergedLineStrings().Select(g => g.Coordinates.ToList()).ToList();
        }

        // The Delaunay triangles of the points (one per place: the first point's elevation), without those with an
        // edge longer than maxEdge when it is positive; linked to their neighbours. None for fewer than 3 places or a line.
        static List<Tri> Triangulate(IEnumerable<CoordinateZ> pts, double maxEdge)
        {
            var sites = new List<Coordinate>();
            var seen = new HashSet<(double, double)>();
            foreach (var p in pts ?? Enumerable.Empty<CoordinateZ>()) if (seen.Add((p.X, p.Y))) sites.Add(p);
            var tris = new List<Tri>();
            if (sites.Count < 3) return tris;
            var builder = new DelaunayTriangulationBuilder();
            builder.SetSites(sites);
            foreach (Geometry g in builder.GetTriangles(new GeometryFactory()).Geometries)
            {
                var c = g.Coordinates;
                if (g.Area <= 0 || maxEdge > 0 && (c[0].Distance(c[1]) > maxEdge || c[1].Distance(c[2]) > maxEdge || c[2].Distance(c[0]) > maxEdge)) continue;
                tris.Add(Tri.Create(c[0], c[1], c[2]));
            }
            NetTopologySuite.Triangulate.Tri.TriangulationBuilder.Build(tris);
            return tris;
        }

        // The triangle that holds p (on its sides too), or null.
        static Tri TriAt(List<Tri> tris, Coordinate p) =>
            tris?.FirstOrDefault(t => NetTopologySuite.Geometries.Triangle.Intersects(t.GetCoordinate(0), t.GetCoordinate(1), t.GetCoordinate(2), p));

        // The elevation at p on the plane of the triangle.
        static double ZAt(Tri t, Coordinate p)
        {
            Coordinate a = t.GetCoordinate(0), b = t.GetCoordinate(1), c = t.GetCoordinate(2);
            double det = (b.Y - c.Y) * (a.X - c.X) + (c.X - b.X) * (a.Y - c.Y);
            double l1 = ((b.Y - c.Y) * (p.X - c.X) + (c.X - b.X) * (p.Y - c.Y)) / det;
            double l2 = ((c.Y - a.Y) * (p.X - c.X) + (a.X - c.X) * (p.Y - c.Y)) / det;
            return l1 * a.Z + l2 * b.Z + (1 - l1 - l2) * c.Z;
        }

        // The image's pixels, per band (at most three), [row, column]; strips or tiles, 8 to 64 bits, integer or float.
        static double[][,] ReadBands(string tif)
        {
            using (var t = BitMiracle.LibTiff.Classic.Tiff.Open(tif, "r"))
            {
                int w = t.GetField(BitMiracle.LibTiff.Classic.TiffTag.IMAGEWIDTH)[0].ToInt(), h = t.GetField(BitMiracle.LibTiff.Classic.TiffTag.IMAGELENGTH)[0].ToInt();
                int spp = t.GetFieldDefaulted(BitMiracle.LibTiff.Classic.TiffTag.SAMPLESPERPIXEL)[0].ToInt();
                int bits = t.GetFieldDefaulted(BitMiracle.LibTiff.Classic.TiffTag.BITSPERSAMPLE)[0].ToInt(), size = bits / 8;
                int format = t.GetFieldDefaulted(BitMiracle.LibTiff.Classic.TiffTag.SAMPLEFORMAT)[0].ToInt();
                if (size < 1) throw new NotSupportedException(bits + " bits per sample");
                int nb = Math.Min(3, spp);
                var bands = Enumerable.Range(0, nb).Select(_ => new double[h, w]).ToArray();
                double Sample(byte[] buf, int o)
                {
                    if (format == 3) return size == 4 ? BitConverter.ToSingle(buf, o) : BitConverter.ToDouble(buf, o);
                    bool signed = format == 2;
                    switch (size)
                    {
                        case 1: return signed ? (sbyte)buf[o] : buf[o];
                        case 2: return signed ? BitConverter.ToInt16(buf, o) : BitConverter.ToUInt16(buf, o);
                        case 4: return signed ? BitConverter.ToInt32(buf, o) : BitConverter.ToUInt32(buf, o);
                        default: return signed ? BitConverter.ToInt64(buf, o) : BitConverter.ToUInt64(buf, o);
                    }
                }
                if (t.IsTiled())
                {
                    int tw = t.GetField(BitMiracle.LibTiff.Classic.TiffTag.TILEWIDTH)[0].ToInt(), th = t.GetField(BitMiracle.LibTiff.Classic.TiffTag.TILELENGTH)[0].ToInt();
                    var buf = new byte[t.TileSize()];
                    for (int y0 = 0; y0 < h; y0 += th)
                        for (int x0 = 0; x0 < w; x0 += tw)
                        {
                            t.ReadTile(buf, 0, x0, y0, 0, 0);
                            for (int y = y0; y < Math.Min(h, y0 + th); y++)
                                for (int x = x0; x < Math.Min(w, x0 + tw); x++)
                                    for (int b = 0; b < nb; b++) bands[b][y, x] = Sample(buf, (((y - y0) * tw + x - x0) * spp + b) * size);
                        }
                }
                else
                {
                    var buf = new byte[t.ScanlineSize()];
                    for (int y = 0; y < h; y++)
                    {
                        t.ReadScanline(buf, y);
                        for (int x = 0; x < w; x++)
                            for (int b = 0; b < nb; b++) bands[b][y, x] = Sample(buf, (x * spp + b) * size);
                    }
                }
                return bands;
            }
        }

        // A bitmap of the bands, bw x bh pixels (nearest pixel): three 8-bit-range bands in colour, else the first band
        // in grey from its lowest (black) to its highest value (white).
        static Bitmap ToBitmap(double[][,] bands, int bw, int bh)
        {
            int h = bands[0].GetLength(0), w = bands[0].GetLength(1);
            var all = bands.SelectMany(b => b.Cast<double>()).Where(v => !double.IsNaN(v)).DefaultIfEmpty(0).ToList();
            bool colour = bands.Length == 3 && all.Min() >= 0 && all.Max() <= 255;
            var grey = bands[0].Cast<double>().Where(v => !double.IsNaN(v)).DefaultIfEmpty(0).ToList();
            double lo = grey.Min(), span = Math.Max(grey.Max() - lo, 1e-12);
            var bmp = new Bitmap(bw, bh);
            for (int y = 0; y < bh; y++)
                for (int x = 0; x < bw; x++)
                {
                    int r = Math.Min(h - 1, y * h / bh), c = Math.Min(w - 1, x * w / bw);
                    int g = (int)Math.Round(255 * (bands[0][r, c] - lo) / span);
                    bmp.SetPixel(x, y, colour ? Color.FromArgb((int)bands[0][r, c], (int)bands[1][r, c], (int)bands[2][r, c]) : double.IsNaN(bands[0][r, c]) ? Color.Black : Color.FromArgb(g, g, g));
                }
            return bmp;
        }
    }

    public partial class AUTOCAD
    {
        /// <summary>
        /// Attaches the image file bmp (a RasterImageDef in the image dictionary, named after the file) and places it
        /// in model space with its lower-left corner at origin [x, y], resX wide and resY high, faded by fade percent.
        /// </summary>
        public ObjectId InsereRaster(string bmp, List<double> origin, double resX, double resY, int fade)
        {
            Database db = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument.Database;
            using (Transaction tr = db.TransactionManager.StartTransaction())
            {
                ObjectId dictId = RasterImageDef.GetImageDictionary(db);
                if (dictId.IsNull) dictId = RasterImageDef.CreateImageDictionary(db);
                var dict = (DBDictionary)tr.GetObject(dictId, OpenMode.ForWrite);
                string name = Path.GetFileNameWithoutExtension(bmp);
                for (int i = 1; dict.Contains(name); i++) name = Path.GetFileNameWithoutExtension(bmp) + "_" + i;
                var def = new RasterImageDef { SourceFileName = bmp };
                def.Load();
                ObjectId defId = dict.SetAt(name, def);
                tr.AddNewlyCreatedDBObject(def, true);
                var ms = (BlockTableRecord)tr.GetObject(SymbolUtilityServices.GetBlockModelSpaceId(db), OpenMode.ForWrite);
                var image = new RasterImage
                {
                    ImageDefId = defId,
                    Orientation = new CoordinateSystem3d(new Point3d(origin[0], origin[1], 0), new Vector3d(resX, 0, 0), new Vector3d(0, resY, 0)),
                    Fade = fade,
                    ShowImage = true,
                };
                ObjectId id = ms.AppendEntity(image);
                tr.AddNewlyCreatedDBObject(image, true);
                image.AssociateRasterDef(def);
                tr.Commit();
                return id;
            }
        }

        /// <summary>
        /// The background imagery of the current view: asks the maps service (AGE_MAPS_URL, see AE_READ_MAPS) for
        /// image?bbox=minX,minY,maxX,maxY&amp;epsg=N&amp;width=W&amp;height=H (the view's window in the drawing's coordinate
        /// system, 1024 pixels across), saves it in the temp folder as BGI_*.png and attaches it over the view, in
        /// place of the previous background (images whose file starts with BGI). A failed request is reported on the
        /// command line and leaves the drawing as it was.
        /// </summary>
        public void Le_stream()
        {
            Document doc = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument;
            if (doc == null) return;
            try
            {
                ViewTableRecord view = doc.Editor.GetCurrentView();
                double x0 = view.CenterPoint.X - view.Width / 2, y0 = view.CenterPoint.Y - view.Height / 2;
                int w = 1024, h = Math.Max(1, (int)Math.Round(1024 * view.Height / view.Width));
                string bbox = string.Join(",", new[] { x0, y0, x0 + view.Width, y0 + view.Height }.Select(v => v.ToString("R", AGENGINE.INVARIANT)));
                string file = Path.Combine(Path.GetTempPath(), "BGI_" + DateTime.Now.Ticks + ".png");
                using (var web = new System.Net.WebClient())
                    web.DownloadFile(AGENGINE.MapsUrl() + "image?bbox=" + bbox + "&epsg=" + COORDINATES.AE_EPSG_CODE + "&width=" + w + "&height=" + h, file);
                using (Transaction tr = doc.Database.TransactionManager.StartTransaction())
                {
                    foreach (ObjectId id in (BlockTableRecord)tr.GetObject(SymbolUtilityServices.GetBlockModelSpaceId(doc.Database), OpenMode.ForRead))
                        if (tr.GetObject(id, OpenMode.ForRead) is RasterImage old && tr.GetObject(old.ImageDefId, OpenMode.ForRead) is RasterImageDef d
                            && Path.GetFileName(d.SourceFileName).StartsWith("BGI"))
                        {
                            old.UpgradeOpen();
                            old.Erase();
                        }
                    tr.Commit();
                }
                DetachRasterImages();
                InsereRaster(file, new List<double> { x0, y0 }, view.Width, view.Height, 0);
            }
            catch (System.Exception ex)
            {
                doc.Editor.WriteMessage("\n" + ex.Message);
            }
        }

        /// <summary>Rotates the image by angRad (counter-clockwise) about origin [x, y].</summary>
        public void RotacionaRaster(ObjectId img, List<double> origin, double angRad)
        {
            using (Transaction tr = img.Database.TransactionManager.StartTransaction())
            {
                var image = (Entity)tr.GetObject(img, OpenMode.ForWrite);
                image.TransformBy(Matrix3d.Rotation(angRad, Vector3d.ZAxis, new Point3d(origin[0], origin[1], 0)));
                tr.Commit();
            }
        }
    }

    /// <summary>
    /// GODTM, the terrain model's manager: what to show (boundaries, points, triangles, contours, elevations,
    /// decimated points, slope arrows), the triangles' edge limit, the contour interval and master step, the arrows'
    /// size and the masks. It opens with the drawing's last values (AGE_DTM_PARAMETERS, DTM_01..DTM_14 as GODTM reads
    /// them), else the last ones typed anywhere (key store); every button hands all of them back with its RETURN:
    /// 1 draw the model, 2 reset, 3 remove, 4 add points, 5 pick the masks, 0 close.
    /// </summary>
    public partial class DTM : Form
    {
        public static List<string> AGE_DTM_PARAMETERS;

        public DTM() { Name = "DTM"; }

        protected override void OnLoad(EventArgs e)
        {
            var p = AGE_DTM_PARAMETERS ?? new List<string>();
            string Saved(int i) => i < p.Count ? p[i] ?? "" : "";
            CheckBox Check(string name, int i, bool dflt) => LabelledDialog.Check(this, name, null, Saved(i) == "" ? dflt : Saved(i) == "1");
            NumericUpDown Number(string name, int i, string dflt, decimal min, decimal max, int decimals)
            {
                var n = LabelledDialog.Number(this, name, "DTM_" + (i + 1).ToString("00"), dflt, min, max, decimals);
                // the drawing keeps its numbers in the machine's culture (GODTM writes them with ToString("0.00"))
                if (decimal.TryParse(Saved(i), System.Globalization.NumberStyles.Number, System.Globalization.CultureInfo.CurrentCulture, out decimal v))
                    n.Value = Math.Min(max, Math.Max(min, v));
                return n;
            }
            var lim = Check("chkShowLim", 0, true);
            var pts = Check("chkShowPts", 1, true);
            var tri = Check("chkShowTri", 2, true);
            var cur = Check("chkShowCur", 3, true);
            var ele = Check("chkShowEle", 4, false);
            var dec = Check("chkShowDec", 5, false);
            var set = Check("chkShowSet", 6, false);
            var limTri = Check("chkLimTri", 7, false);
            var maxTri = Number("nrMaxTri", 8, "100", 0.01m, 1000000, 2);
            var selLim = Check("chkSelLim", 9, false);
            var dv = Number("nrDvCurvas", 10, "1", 0.01m, 10000, 2);
            var mestras = Number("nrIMestras", 11, "5", 1, 1000, 0);
            var fixArrow = Check("chkFixArrowSz", 12, false);
            var arrow = Number("nrArrowSz", 13, "2", 0.01m, 10000, 2);
            int y = 12 + 32 * Controls.OfType<Label>().Count();
            Controls.Add(new Label
            {
                Name = "lblInfo", AutoSize = true, Location = new System.Drawing.Point(12, y + 3),
                Text = AGK_Translation_Loader.I18n.TXT("@DTM_lblInfo") + " " + (AGENGINE.AGE_TERRAIN_POINTS?.Count ?? 0) + " / " + (AGENGINE.AGE_TERRAIN_TRIANGLES?.Count ?? 0),
            });
            LabelledDialog.Buttons(this, code => AGENGINE._dtmRet = new DTM_RET
            {
                RETURN = code, SHOW_LIM = lim.Checked, SHOW_PTS = pts.Checked, SHOW_TRI = tri.Checked, SHOW_CUR = cur.Checked, SHOW_ELE = ele.Checked,
                SHOW_DEC = dec.Checked, SHOW_SET = set.Checked, LIMTRI = limTri.Checked, MAXTRI = (double)maxTri.Value, SELLIM = selLim.Checked,
                DVCURVAS = (double)dv.Value, IMESTRAS = (int)mestras.Value, FIXARROWSZ = fixArrow.Checked, ARROWSZ = (double)arrow.Value,
            }, "btnShow", "btnResetPts", "btnRemovePts", "btnAddPts", "btnSelLim", "btnClose");
            base.OnLoad(e);
        }
    }

    /// <summary>
    /// GOIMG: shows the image's coordinate system beside the drawing's and asks what to make of the image - CSV, shapefile,
    /// bitmap, points -, the pixel step of the points, the bitmap's scale and type (kept with AGE_SETKEY, IMG_01..07).
    /// RETURN 1 goes on, 0 cancels.
    /// </summary>
    public partial class IMAGEORREF : Form
    {
        public IMAGEORREF() { Name = "IMAGEORREF"; }

        protected override void OnLoad(EventArgs e)
        {
            string[] info = AGENGINE.IMGCSYSDATA ?? new string[4];
            Controls.Add(new Label
            {
                Name = "lblCsys", AutoSize = true, Location = new System.Drawing.Point(12, 15),
                Text = AGK_Translation_Loader.I18n.TXT("@IMAGEORREF_lblCsys") + " EPSG " + info[2] + " (" + info[3] + ") / EPSG " + COORDINATES.AE_EPSG_CODE,
            });
            var csv = LabelledDialog.Check(this, "chkCSV", "IMG_01", false);
            var shp = LabelledDialog.Check(this, "chkSHP", "IMG_02", false);
            var img = LabelledDialog.Check(this, "chkIMG", "IMG_03", true);
            var pts = LabelledDialog.Check(this, "chkPTS", "IMG_04", false);
            var sampling = LabelledDialog.Number(this, "nrSampling", "IMG_05", "1", 1, 100000, 0);
            var scaling = LabelledDialog.Number(this, "nrScaling", "IMG_06", "1", 0.01m, 10, 2);
            int y = 12 + 32 * Controls.OfType<Label>().Count();
            var type = new ComboBox { Name = "cmbType", DropDownStyle = ComboBoxStyle.DropDownList, Location = new System.Drawing.Point(250, y), Width = 100 };
            type.Items.AddRange(new object[] { "BMP", "PNG", "JPG" });
            type.SelectedItem = AGENGINE.AGE_GETKEY("IMG_07", "BMP");
            if (type.SelectedIndex < 0) type.SelectedIndex = 0;
            type.SelectedIndexChanged += (s, a) => AGENGINE.AGE_SETKEY("IMG_07", (string)type.SelectedItem);
            Controls.Add(new Label { Text = AGK_Translation_Loader.I18n.TXT("@IMAGEORREF_cmbType"), Location = new System.Drawing.Point(12, y + 3), Width = 230 });
            Controls.Add(type);
            LabelledDialog.Buttons(this, code => AGENGINE._imageorrefRet = new IMAGEORREF_RET
            {
                RETURN = code, GCSV = csv.Checked, GSHP = shp.Checked, GIMG = img.Checked, GPTS = pts.Checked,
                SAMPLING = (int)sampling.Value, SCALING = (double)scaling.Value, IMGTYPE = (string)type.SelectedItem,
            }, "btnOK", "btnCancel");
            base.OnLoad(e);
        }
    }

    /// <summary>
    /// GOCRV: the contour interval and the longest triangle edge (0: no limit), kept with AGE_SETKEY (SUR_01, SUR_02);
    /// RETURN 1 contours selected points, 2 the maps service's elevations of a window, 0 cancels.
    /// </summary>
    public partial class SURFACE : Form
    {
        public SURFACE() { Name = "SURFACE"; }

        protected override void OnLoad(EventArgs e)
        {
            var dv = LabelledDialog.Number(this, "nrDV", "SUR_01", "1", 0.01m, 10000, 2);
            var max = LabelledDialog.Number(this, "nrMaxSz", "SUR_02", "0", 0, 1000000, 2);
            LabelledDialog.Buttons(this, code => AGENGINE._surfaceRet = new SURFACE_RET { RETURN = code, DV = (double)dv.Value, MAXSZ = (double)max.Value },
                "btnPoints", "btnMaps", "btnCancel");
            base.OnLoad(e);
        }
    }

    public class DTM_RET
    {
        public int RETURN;
        public bool LIMTRI;
        public double MAXTRI;
        public bool FIXARROWSZ;
        public double ARROWSZ;
        public double DVCURVAS;
        public int IMESTRAS;
        public bool SELLIM;
        public bool SHOW_LIM;
        public bool SHOW_TRI;
        public bool SHOW_CUR;
        public bool SHOW_PTS;
        public bool SHOW_ELE;
        public bool SHOW_DEC;
        public bool SHOW_SET;
    }

    public class IMAGEORREF_RET
    {
        public int RETURN;
        public bool GCSV;
        public bool GSHP;
        public bool GIMG;
        public bool GPTS;
        public int SAMPLING;
        public double SCALING;
        public string IMGTYPE;
    }

    public class SURFACE_RET
    {
        public int RETURN;
        public double DV;
        public double MAXSZ;
    }

    public static partial class AGENGINE
    {
        /// <summary>One contour line and its elevation.</summary>
        public class CNIVEL
        {
            public List<Coordinate> COORDS;
            public double COTA;
        }
    }
}
