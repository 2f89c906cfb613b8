// Stand-in for DotSpatial.Projections (not served): ProjectionInfo, Reproject.ReprojectPoints and the
// WGS 1984 system, handing the coordinate systems and the transformations on to ProjNET.
// EPSG codes known here: 4326 (WGS 84), 4674 (SIRGAS 2000), 4618 (SAD69), the UTM zones of WGS 84
// (326xx north, 327xx south), of SIRGAS 2000 (31965-31976 north, 31977-31985 south) and of SAD69
// (29168-29172 north, 29187-29195 south). Proj4 strings: longlat, utm and tmerc, with ellps, datum,
// a/b/rf and towgs84.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using ProjNet.CoordinateSystems;
using ProjNet.CoordinateSystems.Transformations;

namespace DotSpatial.Projections
{
    public class ProjectionInfo
    {
        internal CoordinateSystem Cs;
        private string _esri;

        public string Name { get; set; }
        public int AuthorityCode { get; set; }
        public int EpsgCode { get; set; }

        public static ProjectionInfo FromEpsgCode(int code)
        {
            var info = code == 4326 ? new ProjectionInfo { Cs = GeographicCoordinateSystem.WGS84 } : FromProj4String(Proj4OfEpsg(code));
            if (code != 4326) info.Cs.Name = "EPSG:" + code;
            info.Name = info.Cs.Name;
            info.AuthorityCode = info.EpsgCode = code;
            return info;
        }

        /// <summary>An Esri .prj text (WKT); it is written back unchanged when the set is saved.</summary>
        public static ProjectionInfo FromEsriString(string esriString)
        {
            var system = new CoordinateSystemFactory().CreateFromWkt(esriString);
            return new ProjectionInfo { Cs = system, _esri = esriString, Name = system.Name };
        }

        public static ProjectionInfo FromProj4String(string proj4String)
        {
            var p = proj4String.Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries)
                .Select(t => t.TrimStart('+').Split('='))
                .ToDictionary(t => t[0], t => t.Length > 1 ? t[1] : "");
            var factory = new CoordinateSystemFactory();
            string Get(string key, string fallback) => p.TryGetValue(key, out var v) ? v : fallback;
            double Number(string key, double fallback) => p.ContainsKey(key) ? double.Parse(p[key], CultureInfo.InvariantCulture) : fallback;

            // The WGS 84 datum is ProjNET's own system; any other is built from its ellipsoid and shift.
            var geographic = GeographicCoordinateSystem.WGS84;
            // A +datum other than WGS84 is not looked up here. The ellipsoid and shift come only
            // from ellps, a, b, rf and towgs84, and a missing ellps falls back to WGS84, whereas
            // DotSpatial maps known datum names to their parameters.
            if (Get("datum", "") != "WGS84")
            {
                var ellipsoidName = Get("ellps", "WGS84");
                var axes = Ellipsoids(ellipsoidName);
                var a = Number("a", axes.Item1);
                var ellipsoid = p.ContainsKey("b")
                    ? factory.CreateEllipsoid(ellipsoidName, a, Number("b", 0), LinearUnit.Metre)
                    : factory.CreateFlattenedSphere(ellipsoidName, a, Number("rf", axes.Item2), LinearUnit.Metre);
                var shift = Get("towgs84", "0,0,0").Split(',').Select(v => double.Parse(v, CultureInfo.InvariantCulture)).Concat(new double[7]).ToArray();
                var datum = factory.CreateHorizontalDatum("D_" + ellipsoidName, DatumType.HD_Geocentric, ellipsoid,
                    new Wgs84ConversionInfo(shift[0], shift[1], shift[2], shift[3], shift[4], shift[5], shift[6]));
                geographic = factory.CreateGeographicCoordinateSystem("GCS_" + ellipsoidName, AngularUnit.Degrees, datum, PrimeMeridian.Greenwich,
                    new AxisInfo("Lon", AxisOrientationEnum.East), new AxisInfo("Lat", AxisOrientationEnum.North));
            }

            var projection = Get("proj", "longlat");
            CoordinateSystem system;
            if (projection == "longlat" || projection == "latlong")
                system = geographic;
            else if (projection == "utm" || projection == "tmerc")
            {
                var utm = projection == "utm";
                var zone = utm ? int.Parse(p["zone"], CultureInfo.InvariantCulture) : 0;
                var parameters = new List<ProjectionParameter>
                {
                    new ProjectionParameter("latitude_of_origin", utm ? 0 : Number("lat_0", 0)),
                    new ProjectionParameter("central_meridian", utm ? zone * 6 - 183 : Number("lon_0", 0)),
                    new ProjectionParameter("scale_factor", utm ? 0.9996 : Number("k_0", Number("k", 1))),
                    new ProjectionParameter("false_easting", utm ? 500000 : Number("x_0", 0)),
                    new ProjectionParameter("false_northing", utm ? (p.ContainsKey("south") ? 10000000 : 0) : Number("y_0", 0)),
                };
                system = factory.CreateProjectedCoordinateSystem(geographic.Name + " / Transverse Mercator", geographic,
                    factory.CreateProjection("Transverse_Mercator", "Transverse_Mercator", parameters), LinearUnit.Metre,
                    new AxisInfo("East", AxisOrientationEnum.East), new AxisInfo("North", AxisOrientationEnum.North));
            }
            else
                throw new NotSupportedException("Projection not supported: " + projection);
            return new ProjectionInfo { Cs = system, Name = system.Name };
        }

        private static Tuple<double, double> Ellipsoids(string name)
        {
            switch (name)
            {
                case "WGS84": return Tuple.Create(6378137.0, 298.257223563);
                case "GRS80": return Tuple.Create(6378137.0, 298.257222101);
                case "aust_SA": return Tuple.Create(6378160.0, 298.25);
                case "intl": return Tuple.Create(6378388.0, 297.0);
                // Only these four ellipsoids are known, and any other name throws, unlike
                // DotSpatial, which knows many more.
                default: throw new NotSupportedException("Ellipsoid not supported: " + name);
            }
        }

        private static string Proj4OfEpsg(int code)
        {
            const string sirgas = " +ellps=GRS80 +towgs84=0,0,0", sad69 = " +ellps=aust_SA +towgs84=-57,1,-41";
            string Utm(int zone, bool south) => "+proj=utm +zone=" + zone + (south ? " +south" : "");
            if (code == 4674) return "+proj=longlat" + sirgas;
            if (code == 4618) return "+proj=longlat" + sad69;
            if (code > 32600 && code <= 32660 || code > 32700 && code <= 32760) return Utm(code % 100, code > 32700) + " +datum=WGS84";
            if (code >= 31965 && code <= 31976) return Utm(code - 31954, false) + sirgas;
            if (code >= 31977 && code <= 31985) return Utm(code - 31960, true) + sirgas;
            if (code >= 29168 && code <= 29172) return Utm(code - 29150, false) + sad69;
            if (code >= 29187 && code <= 29195) return Utm(code - 29170, true) + sad69;
            // Codes outside these ranges throw here, whereas DotSpatial looks them up in its own
            // large table of systems.
            throw new ArgumentOutOfRangeException(nameof(code), code, "EPSG code not known");
        }

        /// <summary>The .prj text: the Esri string read, or the system's WKT carrying the EPSG code set.</summary>
        internal string ToEsriString()
        {
            if (_esri != null) return _esri;
            if (EpsgCode > 0)
            {
                Cs.Authority = "EPSG";
                Cs.AuthorityCode = EpsgCode;
            }
            return Cs.WKT;
        }

        /// <summary>Whether the system is geographic (degrees of latitude and longitude).</summary>
        public bool IsLatLon => Cs is GeographicCoordinateSystem;
    }

    public static class Reproject
    {
        /// <summary>
        /// Moves numPoints points, from startIndex, in place: xy holds x0,y0,x1,y1,… (longitude first
        /// for geographic systems) and z, when given, one height a point.
        /// </summary>
        public static void ReprojectPoints(double[] xy, double[] z, ProjectionInfo source, ProjectionInfo dest, int startIndex, int numPoints)
        {
            var transform = Transform(source, dest);
            for (var i = startIndex; i < startIndex + numPoints; i++)
            {
                double x = xy[2 * i], y = xy[2 * i + 1], h = z == null || double.IsNaN(z[i]) ? 0 : z[i];
                transform.Transform(ref x, ref y, ref h);
                xy[2 * i] = x;
                xy[2 * i + 1] = y;
                if (z != null && !double.IsNaN(z[i])) z[i] = h;
            }
        }

        internal static MathTransform Transform(ProjectionInfo source, ProjectionInfo dest) =>
            new CoordinateTransformationFactory().CreateFromCoordinateSystems(source.Cs, dest.Cs).MathTransform;
    }

    public static class KnownCoordinateSystems
    {
        public static GeographicSystems Geographic => new GeographicSystems();
        public static ProjectedSystems Projected => new ProjectedSystems();
    }

    public class ProjectedSystems
    {
        public UtmWgs1984Systems UtmWgs1984 => new UtmWgs1984Systems();
    }

    public class UtmWgs1984Systems
    {
        public ProjectionInfo WGS1984UTMZone22S => ProjectionInfo.FromEpsgCode(32722);
    }

    public class GeographicSystems
    {
        public WorldSystems World => new WorldSystems();
    }

    public class WorldSystems
    {
        public ProjectionInfo WGS1984 => ProjectionInfo.FromEpsgCode(4326);
    }
}
