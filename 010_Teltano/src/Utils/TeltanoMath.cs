using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;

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

        /// <summary>
        /// Each unit by name: its quantity and how many of that quantity's base unit it holds
        /// (area m2, volume l, volume/area l/ha, mass kg, mass/area kg/ha, kg/hr, kg/s, ha/hr, seeds/ha, km/h).
        /// </summary>
        private static readonly Dictionary<string, (string quantity, double factor)> units = new Dictionary<string, (string, double)>(StringComparer.OrdinalIgnoreCase)
        {
            { "m2", ("area", 1) }, { "ha", ("area", 10000) }, { "ac", ("area", 4046.8564224) }, { "km2", ("area", 1000000) },
            { "l", ("volume", 1) }, { "ml", ("volume", 0.001) }, { "mm3", ("volume", 0.000001) }, { "cm3", ("volume", 0.001) }, { "m3", ("volume", 1000) }, { "gal", ("volume", 3.785411784) },
            { "l/ha", ("volume/area", 1) }, { "ml/ha", ("volume/area", 0.001) }, { "l/m2", ("volume/area", 10000) }, { "mm3/m2", ("volume/area", 0.01) }, { "cm3/m2", ("volume/area", 10) }, { "gal/ac", ("volume/area", 3.785411784 / 0.40468564224) },
            { "kg", ("mass", 1) }, { "g", ("mass", 0.001) }, { "mg", ("mass", 0.000001) }, { "lb", ("mass", 0.45359237) }, { "t", ("mass", 1000) },
            { "kg/ha", ("mass/area", 1) }, { "g/ha", ("mass/area", 0.001) }, { "mg/ha", ("mass/area", 0.000001) }, { "g/m2", ("mass/area", 10) }, { "mg/m2", ("mass/area", 0.01) }, { "lb/ac", ("mass/area", 0.45359237 / 0.40468564224) }, { "lb/ha", ("mass/area", 0.45359237) },
            { "kg/hr", ("mass/time", 1) }, { "kg/h", ("mass/time", 1) }, { "lb/hr", ("mass/time", 0.45359237) },
            { "kg/s", ("mass/second", 1) }, { "g/s", ("mass/second", 0.001) }, { "g/sec", ("mass/second", 0.001) }, { "mg/s", ("mass/second", 0.000001) }, { "mg/sec", ("mass/second", 0.000001) }, { "lb/s", ("mass/second", 0.45359237) }, { "lb/sec", ("mass/second", 0.45359237) },
            { "ha/hr", ("area/time", 1) }, { "ha/h", ("area/time", 1) }, { "ac/h", ("area/time", 0.40468564224) }, { "ac/hr", ("area/time", 0.40468564224) },
            { "seeds/ha", ("seeds/area", 1) }, { "seeds/ac", ("seeds/area", 1 / 0.40468564224) }, { "seeds/m2", ("seeds/area", 10000) },
            { "km/h", ("speed", 1) }, { "m/s", ("speed", 3.6) }, { "m/sec", ("speed", 3.6) }, { "meters per second", ("speed", 3.6) }, { "mi/h", ("speed", 1.609344) }, { "mi/hr", ("speed", 1.609344) },
        };

        /// <summary>
        /// Converts a value between two units of the same quantity; a unit not known, or of another quantity, throws.
        /// </summary>
        public static double ConvertUnit(double value, string unitFrom, string unitTo)
        {
            if (string.Equals(unitFrom, unitTo, StringComparison.OrdinalIgnoreCase))
                return value;
            if (!units.TryGetValue(unitFrom ?? "", out var from) || !units.TryGetValue(unitTo ?? "", out var to) || from.quantity != to.quantity)
                throw new ArgumentException("Can't convert " + unitFrom + " to " + unitTo);
            return value * from.factor / to.factor;
        }

        /// <summary>
        /// ConvertUnit for a value written with the invariant culture; the result is written the same way.
        /// </summary>
        public static string ConvertUnit(string value, string unitFrom, string unitTo)
        {
            double number = double.Parse(value, CultureInfo.InvariantCulture);
            return ConvertUnit(number, unitFrom, unitTo).ToString(CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// An area given in unitOri, shown in unitDest with its unit, e.g. "12.35 ha".
        /// </summary>
        public static string Area_Str(double area, string unitOri, string unitDest, string format = "0.00")
        {
            return ConvertUnit(area, unitOri, unitDest).ToString(format) + " " + unitDest;
        }

        /// <summary>
        /// The unit name of an ADAPT unit code: each symbol carries its power, e.g. "kg1ha-1" is "kg/ha", "mm3m-2" is
        /// "mm3/m2"; a code without powers ("ha") is its own name.
        /// </summary>
        public static string UnitNameFromAdapt(string code)
        {
            var parts = Regex.Matches(code ?? "", "([A-Za-z]+)(-?[0-9]+)").Cast<Match>()
                .Select(m => (symbol: m.Groups[1].Value, power: int.Parse(m.Groups[2].Value))).ToList();
            if (parts.Count == 0)
                return code;
            string Name(int power) => string.Join("*", parts.Where(p => Math.Sign(p.power) == power)
                .Select(p => p.symbol + (Math.Abs(p.power) == 1 ? "" : Math.Abs(p.power).ToString())));
            string denominator = Name(-1);
            return Name(1) + (denominator.Length > 0 ? "/" + denominator : "");
        }
    }
}
