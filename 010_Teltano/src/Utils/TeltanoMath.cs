using System;

namespace Teltano.Utils
{
    /// <summary>
    /// Angles, headings and units shared by the Teltano parts.
    /// </summary>
    public static class TeltanoMath
    {
        public static double deg2rad(this double deg)
        {
            return deg * Math.PI / 180.0;
        }

        public static double rad2deg(this double rad)
        {
            return rad * 180.0 / Math.PI;
        }

        /// <summary>
        /// Compass heading, in degrees [0, 360) clockwise from north (+Y), of the line from (x1, y1) to (x2, y2).
        /// </summary>
        public static double Heading(double x1, double y1, double x2, double y2)
        {
            double heading = rad2deg(Math.Atan2(x2 - x1, y2 - y1));
            return heading < 0 ? heading + 360.0 : heading;
        }

        /// <summary>
        /// A Z value of NaN means the coordinate has no elevation.
        /// </summary>
        public static bool is2D(this double z)
        {
            return double.IsNaN(z);
        }

        /// <summary>
        /// A null or NaN Z means the coordinate has no elevation.
        /// </summary>
        public static bool is2D(this double? z)
        {
            return z == null || double.IsNaN(z.Value);
        }
    }
}
