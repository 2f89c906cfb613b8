// Stand-in for AgroCADBaselib's licensed areas (see Main.cs): the server holds no areas for anyone, since no
// session opens; the WKB helpers do their work through NetTopologySuite.
using System.Collections.Generic;
using System.Linq;
using NetTopologySuite.Geometries;
using NetTopologySuite.IO;

namespace AgroCADBaselib.LicenseArea
{
    public class Point
    {
        public double X { get; set; }
        public double Y { get; set; }
    }

    public class LicenseAreaData
    {
        public byte[] WKB { get; set; }
        public double? AreaSize { get; set; }
        public string AreaType { get; set; }
        public string AttributesJSON { get; set; }
        public List<Point> Points { get; set; }
    }

    public class GetLicenseAreasResponse
    {
        public List<LicenseAreaData> LicenseAreas { get; set; }
        public double? UsedArea { get; set; }
        public double? MaxArea { get; set; }
    }

    public class PostLicenseAreasRequest
    {
        public List<LicenseAreaData> LicenseAreas { get; set; }
        public bool OverwriteAll { get; set; }
    }

    public static class LicenseAreaHTTP
    {
        /// <summary>The user's licensed areas; null, since no session is open.</summary>
        public static GetLicenseAreasResponse GetLicenseAreas(HttpCli cli) => null;

        /// <summary>Sends areas to the server; refused (false), since no session is open.</summary>
        public static bool PostLicenseAreas(HttpCli cli, PostLicenseAreasRequest request) => false;
    }

    public static class AreaUtils
    {
        public static List<Point> FromWKB(byte[] wkb)
        {
            return new WKBReader().Read(wkb).Coordinates.Select(c => new Point { X = c.X, Y = c.Y }).ToList();
        }

        /// <summary>The ring as a WKB polygon; an open ring is closed first.</summary>
        public static byte[] ToWKB(List<Point> points)
        {
            var coords = points.Select(p => new Coordinate(p.X, p.Y)).ToList();
            if (!coords[0].Equals2D(coords[coords.Count - 1]))
                coords.Add(coords[0].Copy());
            return new WKBWriter().Write(new GeometryFactory().CreatePolygon(coords.ToArray()));
        }
    }
}
