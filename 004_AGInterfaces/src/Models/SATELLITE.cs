/*
 * Shifts coordinates between two correction references by fixed X and Y offsets applied in
 * projected units. Lat/long input is first converted to UTM, shifted, then converted back using
 * the zone found from the input. The overloads for points, point lists, fields and field lists all
 * funnel into the two-value list version. They build new objects and leave the inputs untouched.
 */
using System.Collections.Generic;

using Teltano.FieldData;

namespace AGInterfaces.Models
{
    internal static class SATELLITE
    {
        /// <summary>
        /// A WKT geographic coordinate system on the GRS 1980 spheroid with Greenwich meridian and
        /// degree units.
        /// </summary>
        public static string ESRI_SIRCON8987 = @"GEOGCS[""SIRGAS-CON_SIR17P01"",
    DATUM[""SIRGAS_Continuously_Operating_Network_SIR17P01"",
        SPHEROID[""GRS_1980"",6378137.0,298.257222101]],
    PRIMEM[""Greenwich"",0.0],
    UNIT[""Degree"",0.0174532925199433]]";

        /// <summary>
        /// RTK_to_Satellite adds the offsets and Satellite_to_RTK subtracts them, so for projected
        /// input one undoes the other.
        /// </summary>
        internal enum CorrectionType
        {
            RTK_to_Satellite = 0,
            Satellite_to_RTK = 1
        }
        private static double diffDIST = 0.20188926;
        private static double diffANG = 103.23279997;
        /// <summary>
        /// Added to or subtracted from projected X and Y. Example: (500000, 7400000) with
        /// RTK_to_Satellite becomes (499999.946457115, 7400000.194454997).
        /// </summary>
        private static double diffX = -0.053542884509926;
        private static double diffY = 0.1944549969743194;
        private static double timeSpan = 15.6;
        private static double vel_Y_utm = 0.0124650639;
        private static double vel_X_utm = -0.0034322362;
        private static double vel_Y_deg = 0.000000099;
        private static double vel_X_deg = -0.0000001248;

        internal static List<double> SatelliteFix(List<double> CoordXY, CorrectionType Type)
        {
            // A null list, or one without exactly two values, comes back as the same instance,
            // unshifted.
            if (CoordXY?.Count != 2) return CoordXY;

            double CoordX = CoordXY[0];
            double CoordY = CoordXY[1];
            bool isLL = false;
            int zoneNumber = 0;
            // Zone 0 and "S" are only placeholders; they are replaced whenever the input is
            // lat/long.
            string hemisphere = "S";

            if (PointExtension.IsLatLong(CoordXY.ToTcgPoint()))
            {
                isLL = true;
                // The list holds X then Y, but ToUtm is given Y first, while FindUTMZone below
                // takes X first.
                var p = Teltano.FieldData.CoordinateSystemConversion.ToUtm(CoordXY[1], CoordXY[0], false);
                CoordX = p.X;
                CoordY = p.Y;
                Teltano.FieldData.CoordinateSystemConversion.FindUTMZone(CoordXY[0], CoordXY[1], out zoneNumber, out hemisphere);
            }

            List<double> CoordFIX = new List<double>();
            double X = 0;
            double Y = 0;
            switch (Type)
            {
                case CorrectionType.RTK_to_Satellite:
                    X = CoordX + diffX;
                    Y = CoordY + diffY;
                    break;
                case CorrectionType.Satellite_to_RTK:
                    X = CoordX - diffX;
                    Y = CoordY - diffY;
                    break;
                // An enum value outside the two members leaves X and Y at 0, so the result is the
                // origin or its lat/long conversion.
                default:
                    break;
            }

            // Converting back with the input's own zone returns the result in the same form the
            // caller passed in.
            if (isLL)
            {
                var p = Teltano.FieldData.CoordinateSystemConversion.ToLatLong(X, Y, zoneNumber, hemisphere);
                CoordFIX.Add(p.X);
                CoordFIX.Add(p.Y);
            }
            else
            {
                CoordFIX.Add(X);
                CoordFIX.Add(Y);
            }

            return CoordFIX;
        }

        internal static Point SatelliteFix(Point point, CorrectionType Type)
        {
            // The inner call always gets exactly two values, so g[0] and g[1] exist.
            var g = SatelliteFix(new List<double>() { point.X, point.Y }, Type);
            return new Point(g[0], g[1]);
        }

        internal static List<Point> SatelliteFix(List<Point> points, CorrectionType Type)
        {
            var results = new List<Point>();
            foreach (var p in points)
            {
                var g = SatelliteFix(new List<double>() { p.X, p.Y }, Type);
                results.Add(new Point(g[0], g[1]));
            }
            return results;
        }

        /// <summary>
        /// Copies a field into a new Field with every geometry shifted. Non-geometry properties
        /// such as Heading, Length, Area and Offset are copied as-is, not recomputed after the
        /// shift.
        /// </summary>
        internal static Field SatelliteFix(Field field, CorrectionType Type)
        {
            var f = new Field();
            f.ClientName = field.ClientName;
            f.FarmName = field.FarmName;
            f.FieldName = field.FieldName;

            foreach (var c in field.ABCurves)
            {
                var curve = new ABCurve
                {
                    Heading = c.Heading,
                    Length = c.Length,
                    Name = c.Name,
                    Points = SatelliteFix(c.Points, Type)
                };
                f.ABCurves.Add(curve);
            }

            foreach (var l in field.ABLines)
            {
                var line = new ABLine
                {
                    Heading = l.Heading,
                    Length = l.Length,
                    Name = l.Name,
                    A = SatelliteFix(l.A, Type),
                    B = SatelliteFix(l.B, Type)
                };
                f.ABLines.Add(line);
            }

            foreach (var l in field.Adaptives)
            {
                var adaptive = new AdaptiveCurve
                {
                    Group = l.Group,
                    Length = l.Length,
                    Name = l.Name,
                    Points = SatelliteFix(l.Points, Type)
                };
                f.Adaptives.Add(adaptive);
            }

            foreach (var l in field.Boundaries)
            {
                var boundary = new Boundary
                {
                    Area = l.Area,
                    Name = l.Name,
                    Passable = l.Passable,
                    Rate = l.Rate,
                    Type = l.Type,
                    Points = SatelliteFix(l.Points, Type)
                };
                f.Boundaries.Add(boundary);
            }

            foreach (var l in field.Headlands)
            {
                var headland = new Headland
                {
                    BoundaryID = l.BoundaryID,
                    Name = l.Name,
                    Offset = l.Offset,
                    Rate = l.Rate,
                    Type = l.Type,
                    Points = SatelliteFix(l.Points, Type)
                };
                f.Headlands.Add(headland);
            }

            foreach (var l in field.Flags)
            {
                var flag = new Flag
                {
                    Name = l.Name,
                    Point = SatelliteFix(l.Point, Type)
                };
                f.Flags.Add(flag);
            }

            return f;
        }

        internal static List<Field> SatelliteFix(List<Field> fields, CorrectionType Type)
        {
            // Null or empty input is returned as given rather than as a new list.
            if (fields == null || fields.Count == 0)
                return fields;

            List<Field> Fields = new List<Field>();
            foreach (var f in fields)
            {
                Fields.Add(SatelliteFix(f, Type));
            }

            return Fields;
        }
    }
}
