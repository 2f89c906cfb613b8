using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json.Linq;
using Teltano.GeoAPI;

namespace AGInterfaces.Models
{
    /// <summary>
    /// GeoJSON geometries (longitude, latitude) of the web brands (TAP, TRIMBLE_AG) and of the AgData folder as
    /// Featuresets in the output EPSG.
    /// </summary>
    internal static class WebGeometry
    {
        /// <summary>Longitude/latitude pairs in EPSG 4326 reprojected to epsgOut; null when that can't be done.</summary>
        internal static List<Teltano.FieldData.Point> Points(IEnumerable<double[]> lonLat, int epsgOut)
        {
            var coords = lonLat.Select(p => p.ToList()).ToList();
            var outCoords = epsgOut == 4326 ? coords : coords.Reproject(4326, epsgOut, null, null);
            return outCoords?.Select(p => new Teltano.FieldData.Point(p[0], p[1], p.Count > 2 ? p[2] : (double?)null)).ToList();
        }

        static IEnumerable<double[]> Ring(JToken ring) => ring.Select(p => p.Select(v => (double)v).ToArray());

        /// <summary>Adds the geometry to fs as features of its kind (a MultiPolygon as polygons); false when it can't be read.</summary>
        internal static bool AddGeometry(Featureset fs, string type, JToken coordinates, List<Attribute> atts, int epsgOut)
        {
            if (coordinates == null) return false;
            switch (type)
            {
                case "Point":
                    {
                        var pts = Points(new[] { Ring(new JArray(coordinates)).First() }, epsgOut);
                        if (pts == null) return false;
                        fs.AddFeature(new Teltano.GeoAPI.Point { point = pts[0], Attributes = Copy(atts) });
                        return true;
                    }
                case "LineString":
                    {
                        var pts = Points(Ring(coordinates), epsgOut);
                        if (pts == null) return false;
                        fs.AddFeature(new Line { Points = pts, Attributes = Copy(atts) });
                        return true;
                    }
                case "Polygon":
                    {
                        var rings = coordinates.Select(r => Points(Ring(r), epsgOut)).ToList();
                        if (rings.Count == 0 || rings.Any(r => r == null)) return false;
                        var polygon = new Polygon { OuterRing = rings[0], Attributes = Copy(atts) };
                        polygon.InnerRings.AddRange(rings.Skip(1).Select(r => new Ring { Points = r }));
                        fs.AddFeature(polygon);
                        return true;
                    }
                case "MultiPolygon":
                    return coordinates.All(p => AddGeometry(fs, "Polygon", p, atts, epsgOut));
                default:
                    return false;
            }
        }

        /// <summary>
        /// The output EPSG after IMPORT's coordinate-system check of the geometry's first position (as the other readers
        /// make it); false when the check refuses.
        /// </summary>
        internal static (bool ok, int epsg) CheckCS(JToken coordinates, int epsgOut)
        {
            var t = coordinates;
            while (t is JArray a && a.Count > 0 && a[0] is JArray) t = a[0];
            if (!(t is JArray p) || p.Count < 2) return (false, epsgOut);
            return IMPORT.CS_CHECK((double)p[1], (double)p[0], epsgOut);
        }

        internal static GeometryType KindOf(string type) =>
            type == "Point" ? GeometryType.Point : type == "LineString" ? GeometryType.Line : GeometryType.Polygon;

        /// <summary>The client/farm/field/name attributes every web-brand feature carries.</summary>
        internal static List<Attribute> CftAtts(string client, string farm, string field, string name) => new List<Attribute>
        {
            new Attribute("CLIENT", client ?? ""), new Attribute("FARM", farm ?? ""),
            new Attribute("FIELD", field ?? ""), new Attribute("NAME", name ?? ""),
        };

        static List<Attribute> Copy(List<Attribute> atts) => atts.Select(a => new Attribute(a.Name, a.Value)).ToList();
    }
}
