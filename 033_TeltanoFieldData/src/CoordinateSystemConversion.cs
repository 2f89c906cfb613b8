/*
 * Converts between WGS84 latitude/longitude and UTM easting/northing, finds UTM zones, tests
 * whether coordinates or whole fields look like latitude/longitude, and converts packed
 * degree-minute-second numbers to decimal degrees and back. ToUtm and ToLatLong return null unless
 * the FIELDDATA feature passes the licensing check. ToUtm takes its central meridian from
 * GetLongOrigin. In doubled-zone mode it shares the first meridian across calls through the static
 * oldOrigin, so the order of calls matters. The Field and List<Field> overloads of IsLatLong
 * sample the first point of each collection and test it with the two-argument range check.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Teltano.FieldData
{
    public static class CoordinateSystemConversion
    {
        /// <summary>
        /// Central meridian, in radians, remembered from the first ToUtm call made with
        /// doubledZones true. Every later doubled-zone call reuses it. A call with doubledZones
        /// false resets it to null, so the next doubled-zone batch picks its meridian afresh.
        /// </summary>
        public static Nullable<double> oldOrigin = null;

        /// <summary>
        /// Convert from Lat Long (WGS84) to UTM
        /// Code adapted from https://stackoverflow.com/a/29861882
        /// </summary>
        /// <param name="latitute"></param>
        /// <param name="longitude"></param>
        /// <param name="doubledZones">In doubled zones - mostly used by Brazil - it uses the first zone chosen for all the points</param>
        /// <remarks>
        /// Use doubledZones false to convert UTM from Lat long
        /// Doubled Zones: -58.5, -51.5, -45, -38, -24, -17.5, -11, -0.3579911
        /// </remarks>        
        public static Point ToUtm(double latitute, double longitude, bool doubledZones = false)
        {
            // On a failed feature check the method returns null instead of a point, so callers
            // must handle a null result.
            if (!Licensing.ValidateFeature("FIELDDATA"))
                return null;

            double lat = Teltano.Utils.TeltanoMath.deg2rad(latitute);
            double lon = Teltano.Utils.TeltanoMath.deg2rad(longitude);

            // GetLongOrigin gives the zone's central meridian in degrees, which is converted to
            // radians to match lat and lon. For example, longitude -47 gives -45.
            double lonOrigin = Teltano.Utils.TeltanoMath.deg2rad(GetLongOrigin(longitude));
            // In doubled-zone mode the first point fixes the meridian and later points keep it
            // even when they lie in another zone. For example, -41 after -47 is projected on -45
            // rather than on its own meridian -39.
            if (doubledZones)
            {
                if (!oldOrigin.HasValue)
                {
                    oldOrigin = lonOrigin;
                }
                else
                {
                    lonOrigin = oldOrigin.Value;
                }
            }
            else
            {
                oldOrigin = null;
            }

            //Algoritmo bruto
            double a = 6378137;
            // The constants are the WGS84 semi-major axis, the first eccentricity squared and the
            // UTM scale factor. eccPrimeSquared equals eccSquared / (1 - eccSquared).
            double eccSquared = 0.00669438;
            double k0 = 0.9996;
                
            double eccPrimeSquared = 6.739496752268451E-03;

            // Standard transverse Mercator terms: N is the prime-vertical radius of curvature, T
            // is tan² of latitude, C is e'² cos² of latitude, and A is cos(lat) times the
            // longitude difference from the central meridian in radians.
            double N = a / Math.Sqrt(1 - eccSquared * Math.Sin(lat) * Math.Sin(lat));
            double T = Math.Tan(lat) * Math.Tan(lat);
            double C = eccPrimeSquared * Math.Cos(lat) * Math.Cos(lat);
            double A = Math.Cos(lat) * (lon - lonOrigin);

            // M is the meridian arc length from the equator to lat, expanded as a series in
            // eccSquared; at lat 0 it is 0.
            double M = a * (((1.0 - eccSquared / 4 - 3 * eccSquared * eccSquared / 64 - 5 * eccSquared * eccSquared * eccSquared / 256) * lat
                   - (3 * eccSquared / 8 + 3 * eccSquared * eccSquared / 32 + 45 * eccSquared * eccSquared * eccSquared / 1024) * Math.Sin(2 * lat)
                                            + (15 * eccSquared * eccSquared / 256 + 45 * eccSquared * eccSquared * eccSquared / 1024) * Math.Sin(4 * lat)
                                            - (35 * eccSquared * eccSquared * eccSquared / 3072) * Math.Sin(6 * lat)));

            // The 500000 m false easting keeps points west of the central meridian positive. A
            // point on the meridian has A = 0 and gets exactly 500000.
            double UTMEasting = k0 * N * (A + (1 - T + C) * A * A * A / 6
                                     + (5 - 18 * T + T * T + 72 * C - 58 * eccPrimeSquared) * A * A * A * A * A / 120)
                                     + 500000.0;
            double UTMNorthing = k0 * (M + N * Math.Tan(lat) * (A * A / 2 + (5 - T + 9 * C + 4 * C * C) * A * A * A * A / 24
                                         + (61 - 58 * T + T * T + 600 * C - 330 * eccPrimeSquared) * A * A * A * A * A * A / 720));
            // The hemisphere is taken from the sign of the input latitude. Latitude 0 counts as
            // northern and gets no 10000000 m offset.
            if (latitute < 0)
                UTMNorthing += 10000000; //10000000 meter offset for southern hemisphere
            return new Point { X = UTMEasting, Y = UTMNorthing };
        }

        /// <summary>
        /// Returns the central meridian in degrees of the 6-degree band holding lon. The two bands
        /// beside 0 are handled apart because (int)(lon / 6) is 0 there and the general formula
        /// divides by its absolute value. Otherwise the truncated band index k gives k*6 plus ±3,
        /// with the sign from 3k/|k|. For example, -47 gives k = -7, so -42 - 3 = -45, and 13 gives
        /// k = 2, so 12 + 3 = 15.
        /// </summary>
        private static double GetLongOrigin(double lon)
        {
            double originLon;
            if ((lon > -6) && (lon < 0))
            {
                originLon = -3;
            }
            else if ((lon < 6) && (lon >= 0))
            {
                originLon = 3;
            }
            else
            {
                originLon = ((int)(lon / 6)) * 6 + (3 * ((int)(lon / 6))) / Math.Abs((int)(lon / 6));
            }
            return originLon;
        }

        /// <summary>
        /// UTM (WGS84) to Lat Long
        /// <remarks>
        /// Doubled Zones - Regiões de duplo fuso: -58.5, -51.5, -45, -38, -24, -17.5, -11, -0.3579911
        /// </remarks>        
        /// </summary>
        /// <param name="UTMEasting"></param>
        /// <param name="UTMNorthing"></param>
        /// <param name="UTMZoneNumber"></param>
        /// <param name="UTMZoneLetter"></param>
        /// <returns></returns>
        public static Point ToLatLong(double UTMEasting, double UTMNorthing, int UTMZoneNumber, string UTMZoneLetter)
        {
            // As in ToUtm, a failed feature check yields null.
            if (!Licensing.ValidateFeature("FIELDDATA"))
                return null;

            //https://stackoverflow.com/questions/343865/how-to-convert-from-utm-to-latlng-in-python-or-javascript
            //https://www.uscg.mil/Portals/0/training/captain_of_the_port_program/COTP_Forum/Suisun_DMFC_2012/LatLon_UTM_Conversions.pdf

            //Algoritmo bruto
            double a = 6378137;

            //Ellipsoid model constants (actual values here are for WGS84)
            double eccSquared = 0.00669438;

            double k0 = 0.9996;
            // n is the third flattening derived from eccSquared, used in the footpoint-latitude
            // series.
            double n = (1 - Math.Sqrt(1 - eccSquared)) / (1 + Math.Sqrt(1 - eccSquared));


            //Remove false easting
            double x = UTMEasting - 500000.0;

            double y = UTMNorthing;
            int zoneNumber = UTMZoneNumber;
            string zoneLetter = UTMZoneLetter;

            // Any zone letter other than exactly "N" (including "n" or null) is treated as
            // southern, and the 10000000 m false northing is removed.
            if (!(zoneLetter == "N"))
            {
                y -= 10000000.0;
            }

            // Central meridian in whole degrees from the zone number. For example, zone 23 gives
            // 22*6 - 180 + 3 = -45.
            int lonOrigin = (zoneNumber - 1) * 6 - 180 + 3;  //+3 puts origin in middle of zone
            double eccPrimeSquared = (eccSquared) / (1 - eccSquared);

            //“arc length of a meridian” 
            double arc = y / k0 / 6367449.14594506;
            //“footpoint latitude”,
            double mu = arc + (3 * n / 2 - 27 * n * n * n / 32) * Math.Sin(2 * arc) + (21 * n * n / 16 - 55 * n * n * n * n / 32) * Math.Sin(4 * arc) + (151 * n * n * n / 96) * Math.Sin(6 * arc);
            // latOrigin is the footpoint latitude in radians; the series below corrects it toward
            // the true latitude.
            double latOrigin = mu;
            Teltano.Utils.TeltanoMath.rad2deg(latOrigin);

            //Calculate the Footpoint Latitude
            double lat_y = a / Math.Sqrt(1.0 - eccSquared * Math.Sin(latOrigin) * Math.Sin(latOrigin));
            double lat_t2 = Math.Tan(latOrigin) * Math.Tan(latOrigin);
            double lat_c1 = (eccPrimeSquared) * Math.Cos(latOrigin) * Math.Cos(latOrigin);
            double lat_w = 6335439.32722994 / Math.Pow(1 - eccSquared * Math.Sin(latOrigin) * Math.Sin(latOrigin), 1.5);
            // lat_d is the easting offset from the central meridian, scaled by k0 and lat_y.
            // Easting 500000 gives 0, so the latitude equals the footpoint latitude and the
            // longitude equals lonOrigin.
            double lat_d = x / (lat_y * k0);
            double latitute = latOrigin - (lat_y * Math.Tan(latOrigin) / lat_w) * (lat_d * lat_d / 2
                              - (5 + 3 * lat_t2 + 10 * lat_c1 - 4 * lat_c1 * lat_c1 - 9 * (eccPrimeSquared)) * lat_d * lat_d * lat_d * lat_d / 24
                              + (61 + 90 * lat_t2 + 298 * lat_c1 + 45 * lat_t2 * lat_t2 - 252 * (eccPrimeSquared) - 3 * lat_c1 * lat_c1) * lat_d * lat_d * lat_d * lat_d * lat_d * lat_d / 720);
            latitute = Teltano.Utils.TeltanoMath.rad2deg(latitute);

            //Calculate the Longitude
            double lon_d = (lat_d - (1 + 2 * lat_t2 + lat_c1) * lat_d * lat_d * lat_d / 6
                            + (5 - 2 * lat_c1 + 28 * lat_t2 - 3 * lat_c1 * lat_c1 + 8 * (eccPrimeSquared) + 24 * lat_t2 * lat_t2)
                            * lat_d * lat_d * lat_d * lat_d * lat_d / 120) / Math.Cos(latOrigin);
            // Longitude is the zone's central meridian plus the converted offset. For example,
            // zone 23 at easting 500000 gives exactly -45.
            double longitude = lonOrigin + Teltano.Utils.TeltanoMath.rad2deg(lon_d);

            // The result keeps longitude in X and latitude in Y, mirroring ToUtm, which puts
            // easting in X and northing in Y.
            return new Point { Y = latitute, X = longitude };
            

        }

        /// <summary>
        /// Find UTM zone using Lat Long
        /// Regions with two UTM zones, uses the first
        /// </summary>
        /// <param name="lon"></param>
        /// <param name="lat"></param>
        /// <returns></returns>
        public static string FindUTMZone(double lon, double lat)
        {
            string hemisphere = string.Empty;
            // Zone number is the ceiling of (lon + 180) / 6. For example, -47 gives 133/6 ≈ 22.17,
            // which rounds up to 23. A longitude exactly on an edge such as -48 gives 22. Only lat
            // > 0 yields "N", so the equator is labelled "S", and the result reads like "23S".
            int zoneNumber = (int)(Math.Ceiling((lon + 180) / 6));
            if (lat > 0)
            {
                hemisphere = "N";
            }
            else
            {
                hemisphere = "S";
            }

            return zoneNumber.ToString() + hemisphere;
        }

        /// <summary>
        /// Get UTM Zone using Lat Long
        /// Regions with two UTM zones, use the first
        /// </summary>
        /// <param name="lon"></param>
        /// <param name="lat"></param>
        /// <param name="hemisphere"></param>
        /// <param name="zoneNumber"></param>
        /// <returns></returns>
        public static string FindUTMZone(double lon, double lat, out int zoneNumber, out string hemisphere)
        {
            hemisphere = string.Empty;
            // Same rule as the two-argument overload, but the zone number and hemisphere are also
            // returned separately, for example 23 and "S" for (-47, -15).
            zoneNumber = (int)(Math.Ceiling((lon + 180) / 6));
            if (lat > 0)
            {
                hemisphere = "N";
            }
            else
            {
                hemisphere = "S";
            }

            return zoneNumber.ToString() + hemisphere;
        }

        /// <summary>
        /// Check if X is LatLong
        /// </summary>
        /// <param name="X">Coordinate</param>
        /// <returns>True, when the coordinate has LatLong Format (WGS84)</returns>
        public static bool IsLatLong(double X)
        {
            //http://resources.arcgis.com/en/help/main/10.1/index.html#//003r0000000z000000
            //Verifica se é valido e não apenas ( X > 0 || X < 0)
            if (X > 180 || X < -180)
                return false;

            // Both bounds are inclusive here, so ±180 counts as longitude. The two-argument
            // overload excludes the edges.
            return true;
        }

        /// <summary>
        /// Check if X, Y is LatLong -180 > X < 180 and -90 > Y < 90
        /// </summary>
        /// <param name="X">Longitude</param>
        /// <param name="Y">Latitude</param>
        /// <returns>True, when the coordinate has LatLong Format (WGS84)</returns>
        public static bool IsLatLong(this double X, double Y)
        {
            //http://resources.arcgis.com/en/help/main/10.1/index.html#//003r0000000z000000
            if (X > -180 && X < 180 && Y > -90 && Y < 90)
                return true;

            // All four comparisons are strict, so edge values such as X = 180 or Y = -90 return
            // false.
            return false;
        }

        /// <summary>
        /// A null field returns false. With checkFirstObjOnly, one point decides: the first point
        /// of the first non-empty collection, in the order ABLines, ABCurves, Adaptives,
        /// Boundaries, Flags, Headlands. Otherwise the first point of every non-empty collection
        /// must pass.
        /// </summary>
        public static bool IsLatLong(this Field field, bool checkFirstObjOnly = false)
        {
            if (field == null)
                return false;

            // Becomes true once any sampled point passes and is the full-check result. It stays
            // false only when every collection is empty.
            bool checkHeadland = false;
            double? X = null, Y = null;

            if (checkFirstObjOnly)
            {
                if (field.ABLines.Count > 0)
                {
                    X = field.ABLines[0].A.X;
                    Y = field.ABLines[0].A.Y;
                }
                else if (field.ABCurves.Count > 0)
                {
                    X = field.ABCurves[0].Points[0].X;
                    Y = field.ABCurves[0].Points[0].Y;
                }
                else if (field.Adaptives.Count > 0)
                {
                    X = field.Adaptives[0].Points[0].X;
                    Y = field.Adaptives[0].Points[0].Y;
                }
                else if (field.Boundaries.Count > 0)
                {
                    X = field.Boundaries[0].Points[0].X;
                    Y = field.Boundaries[0].Points[0].Y;
                }
                else if (field.Flags.Count > 0)
                {
                    X = field.Flags[0].Point.X;
                    Y = field.Flags[0].Point.Y;
                }
                else if (field.Headlands.Count > 0)
                {
                    X = field.Headlands[0].Points[0].X;
                    Y = field.Headlands[0].Points[0].Y;
                }

                // If every collection is empty, nothing is sampled, and the field is reported as
                // not lat/long.
                if (X != null && Y != null && IsLatLong(X.Value, Y.Value))
                    return true;

                return false;
            }

            // Full check: the first failing collection ends the method with false, and later
            // collections are not looked at.
            if (field.ABLines.Count > 0)
            {
                X = field.ABLines[0].A.X;
                Y = field.ABLines[0].A.Y;

                if (X != null && Y != null)
                {
                    if (!IsLatLong(X.Value, Y.Value))
                        return false;
                    checkHeadland = true;
                }
                else
                    return false;
            }
            if (field.ABCurves.Count > 0)
            {
                X = field.ABCurves[0].Points[0].X;
                Y = field.ABCurves[0].Points[0].Y;


                if (X != null && Y != null)
                {
                    if (!IsLatLong(X.Value, Y.Value))
                        return false;
                    checkHeadland = true;
                }
                else
                    return false;
            }
            if (field.Adaptives.Count > 0)
            {
                X = field.Adaptives[0].Points[0].X;
                Y = field.Adaptives[0].Points[0].Y;

                if (X != null && Y != null)
                {
                    if (!IsLatLong(X.Value, Y.Value))
                        return false;
                    checkHeadland = true;
                }
                else
                    return false;
            }
            if (field.Boundaries.Count > 0)
            {
                X = field.Boundaries[0].Points[0].X;
                Y = field.Boundaries[0].Points[0].Y;

                if (X != null && Y != null)
                {
                    if (!IsLatLong(X.Value, Y.Value))
                        return false;
                    checkHeadland = true;
                }
                else
                    return false;
            }
            if (field.Flags.Count > 0)
            {
                X = field.Flags[0].Point.X;
                Y = field.Flags[0].Point.Y;

                if (X != null && Y != null)
                {
                    if (!IsLatLong(X.Value, Y.Value))
                        return false;
                    checkHeadland = true;
                }
                else
                    return false;
            }
            if (field.Headlands.Count > 0)
            {
                X = field.Headlands[0].Points[0].X;
                Y = field.Headlands[0].Points[0].Y;

                if (X != null && Y != null)
                {
                    if (!IsLatLong(X.Value, Y.Value))
                        return false;
                    checkHeadland = true;
                }
                else
                    return false;
            }

            // True when at least one collection was sampled and all sampled points passed.
            return checkHeadland;
        }

        /// <summary>
        /// Verifica se as coordenadas de um Arquivo FJD está em Lat Long (WGS84) ou em UTM
        /// </summary>
        /// <param name="LFields">Lista de contornos FJD</param>
        /// <param name="checkFirstObjOnly">Checa somente o primeiro objeto das listas de cada field</param>
        /// <returns></returns>
        public static bool IsLatLong(this List<Field> LFields, bool checkFirstObjOnly = false)
        {
            // A null or empty list returns false. Otherwise every field must pass, and the loop
            // stops at the first failure.
            if (LFields == null)
                return false;

            bool hasLatLong = false;
            foreach (var field in LFields)
            {
                if (!IsLatLong(field, checkFirstObjOnly))
                    return hasLatLong = false;
                else
                    hasLatLong = true;
            }
            return hasLatLong;
        }

        /// <summary>
        /// Reads each value as packed DD.MMSS: the first two decimal digits are minutes, the next
        /// two are seconds, and any further digits are the seconds' fraction. If (lon, lat) fail
        /// the strict range check, the inputs come back unchanged. The tuple order is (lat, lon).
        /// </summary>
        public static (double, double) DMS2DD(double lat, double lon)
        {
            //https://www.latlong.net/degrees-minutes-seconds-to-decimal-degrees
            if (!lon.IsLatLong(lat))
                return (lat, lon);

            double degLat = Math.Truncate(lat);
            double latAux = lat;
            // Appending "." guarantees at least two parts even for whole numbers. Padding to four
            // digits fills missing minute and second digits with zeros, so -23.3 becomes "3000",
            // which is 30 minutes and 0 seconds.
            var aux = (lat.ToString(System.Globalization.CultureInfo.InvariantCulture) + ".").Split('.');
            aux[1] = aux[1].PadRight(4, '0');
            string minString = aux[1].Substring(0, 2);
            // Digits after the fourth become the seconds' fraction. For example, "3045123" gives
            // seconds "45.123", and "3045" gives "45.", which parses as 45.
            string segString = aux[1].Substring(2, 2) + "." + aux[1].Substring(4);

            // Worked example: -23.3045 gives 30/60 = 0.5 and 45/3600 = 0.0125, so the result is
            // -23 - 0.5 - 0.0125 = -23.5125.
            double minDegLat = Convert.ToDouble(minString, System.Globalization.CultureInfo.InvariantCulture) / 60;
            double segDegLat = Convert.ToDouble(segString, System.Globalization.CultureInfo.InvariantCulture) / 3600;
            // The sign comes from the input value, so minutes and seconds are subtracted for
            // negative values.
            if (lat > 0)
                latAux = degLat + minDegLat + segDegLat;
            else
                latAux = degLat - minDegLat - segDegLat;


            double degLon = Math.Truncate(lon);
            double lonAux = lon;
            // Longitude goes through the same split, padding and sign rule as latitude.
            aux = (lon.ToString(System.Globalization.CultureInfo.InvariantCulture) + ".").Split('.');
            aux[1] = aux[1].PadRight(4, '0');
            minString = aux[1].Substring(0, 2);
            segString = aux[1].Substring(2, 2) + "." + aux[1].Substring(4);

            double minDegLon = Convert.ToDouble(minString, System.Globalization.CultureInfo.InvariantCulture) / 60;
            double segDegLon = Convert.ToDouble(segString, System.Globalization.CultureInfo.InvariantCulture) / 3600;
            if (lon > 0)
                lonAux = degLon + minDegLon + segDegLon;
            else
                lonAux = degLon - minDegLon - segDegLon;

            return (latAux, lonAux);
        }

        /// <summary>
        /// Inverse of DMS2DD: builds a packed DD.MMSS number from decimal degrees. Inputs failing
        /// the strict range check return unchanged, and the tuple order is (lat, lon).
        /// </summary>
        public static (double, double) DD2DMS(double lat, double lon)
        {
            if (!lon.IsLatLong(lat))
                return (lat, lon);

            double degLat = Math.Truncate(lat);
            double latAux = lat;
            var auxLat = (lat.ToString(System.Globalization.CultureInfo.InvariantCulture) + ".").Split('.');
            // The fractional digits are reparsed as "0." plus digits and multiplied by 60 to give
            // minutes with a fraction; the leftover fraction times 60 gives seconds. For example,
            // -23.5125 gives "5125", then 30.75 minutes and about 45 seconds.
            double dec = Convert.ToDouble("0." + auxLat[1], System.Globalization.CultureInfo.InvariantCulture) * 60;
            double segLat = (dec % 1) * 60;

            string minLat = "";
            // Minutes are padded to two digits so they fill the first two decimal places; 5
            // minutes becomes "05".
            if (dec >= 10)
                minLat = Math.Truncate(dec).ToString(System.Globalization.CultureInfo.InvariantCulture);
            else
                minLat = "0" + Math.Truncate(dec).ToString(System.Globalization.CultureInfo.InvariantCulture);

            string segLatStr = "";
            if (segLat >= 10)
                segLatStr = segLat.ToString(System.Globalization.CultureInfo.InvariantCulture);
            else
                segLatStr = "0" + ((decimal)segLat).ToString(System.Globalization.CultureInfo.InvariantCulture);

            // Concatenates "23" + "." + "30" + "45", drops the seconds' own point to get 23.3045,
            // then applies Math.Sign(lat). The sign comes from lat rather than degLat, so values
            // between -1 and 0, whose truncated degrees are 0, stay negative.
            latAux = Math.Sign(lat) * Convert.ToDouble(Math.Abs(degLat).ToString(System.Globalization.CultureInfo.InvariantCulture) + "." + minLat + segLatStr.Replace(".", ""), System.Globalization.CultureInfo.InvariantCulture);

            //longitude

            double degLon = Math.Truncate(lon);
            double lonAux = lon;
            var auxLon = (lon.ToString(System.Globalization.CultureInfo.InvariantCulture) + ".").Split('.');
            dec = Convert.ToDouble("0." + auxLon[1], System.Globalization.CultureInfo.InvariantCulture) * 60;
            double segLon = (dec % 1) * 60;

            string minLon = "";
            if (dec >= 10)
                minLon = Math.Truncate(dec).ToString(System.Globalization.CultureInfo.InvariantCulture);
            else
                minLon = "0" + Math.Truncate(dec).ToString(System.Globalization.CultureInfo.InvariantCulture);

            string segLonStr = "";
            if (segLon >= 10)
                segLonStr = segLon.ToString(System.Globalization.CultureInfo.InvariantCulture);
            else
                segLonStr = "0" + ((decimal)segLon).ToString(System.Globalization.CultureInfo.InvariantCulture);

            // Longitude is assembled the same way, with the sign taken from lon.
            lonAux = Math.Sign(lon) * Convert.ToDouble(Math.Abs(degLon).ToString(System.Globalization.CultureInfo.InvariantCulture) + "." + minLon + segLonStr.Replace(".", ""), System.Globalization.CultureInfo.InvariantCulture);

            return (latAux, lonAux);
        }

        private const double ConstDeg2Rad = 0.0174532925;
        private const double A = 6378137;
        private const double EccSquared = 0.00669438;
        private const double K0 = 0.9996;
        private const double EccPrimeSquared = 6.739496752268451E-03;
    }
}
