// Stand-in for the UTM geometry of the RallaRia object model (RallaRia.CommonDataFramework.ObjectModel.Setup.Gis),
// written from its callers: WGS84 latitude/longitude to and from UTM (Transverse Mercator series), and
// point-in-ring tests on UTM rings.
using System;
using System.Collections.Generic;
using System.Linq;

namespace RallaRia.CommonDataFramework.ObjectModel.Setup.Gis
{
    /// <summary>Metres east and north in one UTM zone. Southern latitudes give negative northings (no false northing).</summary>
    public class UtmPoint
    {
        public UtmPoint(double easting, double northing, int zone)
        {
            Easting = easting;
            Northing = northing;
            Zone = zone;
        }

        public double Easting { get; set; }
        public double Northing { get; }
        public int Zone { get; }

        public Point ToPoint()
        {
            UtmProjection.FromUtm(Easting, Northing, Zone, out var latitude, out var longitude);
            return new Point(longitude, latitude);
        }
    }

    public class UtmMultipoint
    {
        public UtmMultipoint(List<UtmPoint> points)
        {
            Points = points ?? new List<UtmPoint>();
        }

        public int? Id { get; set; }
        public List<UtmPoint> Points { get; }
    }

    public class UtmInterior
    {
        public int Index { get; set; }
        public UtmMultipoint Ring { get; set; }
    }

    public class UtmExterior
    {
        public UtmMultipoint Ring { get; set; }
        public List<UtmInterior> Interiors { get; } = new List<UtmInterior>();
    }

    public class UtmPolygon
    {
        public List<UtmExterior> Exteriors { get; } = new List<UtmExterior>();
    }

    public interface IRingCalculator
    {
        bool IsPointInsideRing(UtmPoint point, UtmMultipoint ring);
        bool IsPointOnRing(UtmPoint point, UtmMultipoint ring);
        bool DoesExteriorContainInterior(UtmMultipoint exterior, UtmMultipoint interior);
        bool DoesExteriorContainInterior(MultiPoint exterior, MultiPoint interior);
    }

    public class RingCalculator : IRingCalculator
    {
        private const double Tolerance = 1e-6;

        /// <summary>Even-odd rule: a ray to the east crosses the ring an odd number of times.</summary>
        public bool IsPointInsideRing(UtmPoint point, UtmMultipoint ring)
        {
            var points = ring.Points;
            var inside = false;
            for (int i = 0, j = points.Count - 1; i < points.Count; j = i++)
            {
                var a = points[i];
                var b = points[j];
                if ((a.Northing > point.Northing) != (b.Northing > point.Northing) &&
                    point.Easting < (b.Easting - a.Easting) * (point.Northing - a.Northing) / (b.Northing - a.Northing) + a.Easting)
                {
                    inside = !inside;
                }
            }
            return inside;
        }

        public bool IsPointOnRing(UtmPoint point, UtmMultipoint ring)
        {
            var points = ring.Points;
            for (int i = 0, j = points.Count - 1; i < points.Count; j = i++)
            {
                if (DistanceToSegment(point, points[j], points[i]) <= Tolerance) return true;
            }
            return false;
        }

        /// <summary>True when every point of the interior lies inside the exterior or on it.</summary>
        public bool DoesExteriorContainInterior(UtmMultipoint exterior, UtmMultipoint interior) =>
            interior.Points.Count > 0 && interior.Points.All(p => IsPointInsideRing(p, exterior) || IsPointOnRing(p, exterior));

        /// <summary>The same test on latitude/longitude rings, both projected into the UTM zone of the exterior's first point.</summary>
        public bool DoesExteriorContainInterior(MultiPoint exterior, MultiPoint interior)
        {
            if (exterior?.Points == null || exterior.Points.Count == 0 || interior?.Points == null) return false;
            var zone = exterior.Points[0].ToUtmPoint().Zone;
            UtmMultipoint Project(MultiPoint ring) => new UtmMultipoint(ring.Points.Select(p => p.ToUtmPoint(null, zone)).ToList());
            return DoesExteriorContainInterior(Project(exterior), Project(interior));
        }

        private static double DistanceToSegment(UtmPoint p, UtmPoint a, UtmPoint b)
        {
            double dx = b.Easting - a.Easting, dy = b.Northing - a.Northing;
            var lengthSquared = dx * dx + dy * dy;
            var t = lengthSquared == 0 ? 0 : Math.Max(0, Math.Min(1, ((p.Easting - a.Easting) * dx + (p.Northing - a.Northing) * dy) / lengthSquared));
            double ex = a.Easting + t * dx - p.Easting, ey = a.Northing + t * dy - p.Northing;
            return Math.Sqrt(ex * ex + ey * ey);
        }
    }

    /// <summary>WGS84 Transverse Mercator with the UTM scale factor and false easting.</summary>
    internal static class UtmProjection
    {
        private const double A = 6378137.0;
        private const double F = 1 / 298.257223563;
        private const double K0 = 0.9996;
        private const double FalseEasting = 500000.0;
        private static readonly double E2 = F * (2 - F);
        private static readonly double Ep2 = E2 / (1 - E2);

        internal static int ZoneOf(double longitude) => Math.Min(60, Math.Max(1, (int)Math.Floor((longitude + 180) / 6) + 1));

        private static double CentralMeridian(int zone) => (zone - 1) * 6 - 180 + 3;

        private static double MeridianArc(double phi) =>
            A * ((1 - E2 / 4 - 3 * E2 * E2 / 64 - 5 * E2 * E2 * E2 / 256) * phi
                 - (3 * E2 / 8 + 3 * E2 * E2 / 32 + 45 * E2 * E2 * E2 / 1024) * Math.Sin(2 * phi)
                 + (15 * E2 * E2 / 256 + 45 * E2 * E2 * E2 / 1024) * Math.Sin(4 * phi)
                 - (35 * E2 * E2 * E2 / 3072) * Math.Sin(6 * phi));

        internal static UtmPoint ToUtm(double latitude, double longitude, int zone)
        {
            var phi = latitude * Math.PI / 180;
            var dLambda = (longitude - CentralMeridian(zone)) * Math.PI / 180;
            double sin = Math.Sin(phi), cos = Math.Cos(phi), tan = Math.Tan(phi);
            var n = A / Math.Sqrt(1 - E2 * sin * sin);
            var t = tan * tan;
            var c = Ep2 * cos * cos;
            var a = cos * dLambda;
            var easting = K0 * n * (a + (1 - t + c) * Math.Pow(a, 3) / 6 + (5 - 18 * t + t * t + 72 * c - 58 * Ep2) * Math.Pow(a, 5) / 120) + FalseEasting;
            var northing = K0 * (MeridianArc(phi) + n * tan * (a * a / 2 + (5 - t + 9 * c + 4 * c * c) * Math.Pow(a, 4) / 24
                                                         + (61 - 58 * t + t * t + 600 * c - 330 * Ep2) * Math.Pow(a, 6) / 720));
            return new UtmPoint(easting, northing, zone);
        }

        internal static void FromUtm(double easting, double northing, int zone, out double latitude, out double longitude)
        {
            var m = northing / K0;
            var mu = m / (A * (1 - E2 / 4 - 3 * E2 * E2 / 64 - 5 * E2 * E2 * E2 / 256));
            var e1 = (1 - Math.Sqrt(1 - E2)) / (1 + Math.Sqrt(1 - E2));
            var phi1 = mu + (3 * e1 / 2 - 27 * Math.Pow(e1, 3) / 32) * Math.Sin(2 * mu)
                          + (21 * e1 * e1 / 16 - 55 * Math.Pow(e1, 4) / 32) * Math.Sin(4 * mu)
                          + (151 * Math.Pow(e1, 3) / 96) * Math.Sin(6 * mu)
                          + (1097 * Math.Pow(e1, 4) / 512) * Math.Sin(8 * mu);
            double sin = Math.Sin(phi1), cos = Math.Cos(phi1), tan = Math.Tan(phi1);
            var n = A / Math.Sqrt(1 - E2 * sin * sin);
            var t = tan * tan;
            var c = Ep2 * cos * cos;
            var r = A * (1 - E2) / Math.Pow(1 - E2 * sin * sin, 1.5);
            var d = (easting - FalseEasting) / (n * K0);
            var phi = phi1 - n * tan / r * (d * d / 2 - (5 + 3 * t + 10 * c - 4 * c * c - 9 * Ep2) * Math.Pow(d, 4) / 24
                                            + (61 + 90 * t + 298 * c + 45 * t * t - 252 * Ep2 - 3 * c * c) * Math.Pow(d, 6) / 720);
            var lambda = (d - (1 + 2 * t + c) * Math.Pow(d, 3) / 6 + (5 - 2 * c + 28 * t - 3 * c * c + 8 * Ep2 + 24 * t * t) * Math.Pow(d, 5) / 120) / cos;
            latitude = phi * 180 / Math.PI;
            longitude = CentralMeridian(zone) + lambda * 180 / Math.PI;
        }
    }
}
