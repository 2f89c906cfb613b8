/*
 * Geometry helpers for points and polylines whose coordinates are either longitude/latitude (X =
 * longitude, Y = latitude) or already projected. Many of them begin with the FIELDDATA licence
 * check and return 0, null or an early result when it fails. When the first point looks like
 * lat/long, they project the points to UTM through CoordinateSystemConversion and do plain planar
 * math. They then turn the results back into lat/long using the zone and hemisphere of the first
 * point. The Espacamento methods densify, thin or split point lists, and the ToCoverage methods
 * turn a line into strips of four-corner quads; several Espacamento methods clear the static
 * CoordinateSystemConversion.oldOrigin when the input stays inside one zone, so they change state
 * the conversion code shares.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Teltano.Licensing;
using Teltano.Utils;

namespace Teltano.FieldData
{
    public static class PointExtension
    {
        /// <summary>
        /// Returns the direction from P1 to P2 in radians, normalised to [0, 2π). Atan2 gives a
        /// value in (−π, π]; it is turned into degrees so that negatives can be raised by 360, then
        /// turned back into radians. Example: P1 (0,0) and P2 (0,−1) give Atan2 −π/2, which is
        /// −90°, then 270°, then 3π/2. The raw X/Y are used without projection, so lat/long input
        /// gives an angle in degree space. A failed licence check returns 0, which cannot be told
        /// apart from an eastward direction.
        /// </summary>
        public static double Angle(this Point P1, Point P2)
        {
            if (!Licensing.ValidateFeature("FIELDDATA")) return 0;
            double deltaY = P2.Y - P1.Y;
            double deltaX = P2.X - P1.X;
            double result = TeltanoMath.rad2deg(Math.Atan2(deltaY, deltaX));
            if (result < 0)
            {
                result = result + 360;
            }
            
            return TeltanoMath.deg2rad(result);
        }

        /// <summary>
        /// Returns the straight-line distance between two points. If P1 lies outside the lat/long
        /// ranges in both X and Y, both points are taken as planar and the Euclidean length of the
        /// raw coordinates is returned. Otherwise both points are projected to UTM with default
        /// zone handling, and the Euclidean length of the projected pair is returned. Only P1
        /// decides the branch. Example: P1 (500000, 7400000) and P2 (500030, 7400040) give √(900 +
        /// 1600) = 50.
        /// </summary>
        public static double Distance(this Point P1, Point P2)
        {
            if (!Licensing.ValidateFeature("FIELDDATA")) return 0;
            double dist = 0;
            dist = Math.Sqrt(Math.Pow(P2.Y - P1.Y, 2) + Math.Pow(P2.X - P1.X, 2));
            // Both tests must hold for the planar shortcut. A point with X = 200 and Y = 45 still
            // goes on to the UTM projection.
            if ((P1.X > 180 || P1.X < -180) && (P1.Y > 90 || P1.Y < -90))
                return (dist);

            Point oP1 = P1.ToUtm();
            Point oP2 = P2.ToUtm();
            double a = oP1.X;
            double b = oP1.Y;
            double c = oP2.X;
            double d = oP2.Y;
            double pow_d_b__2 = Math.Pow((d - b), 2);
            double pow_c_a__2 = Math.Pow((c - a), 2);
            dist = Math.Sqrt(pow_d_b__2 + pow_c_a__2);

            return dist;
        }

        /// <summary>
        /// Sums the lengths of consecutive segments of an open polyline; there is no closing
        /// segment back to the start. The first point alone decides whether the whole list is
        /// planar or lat/long, and lat/long points are projected to UTM before each Distance call.
        /// A single point gives 0. LPoints[0] is read unconditionally, so the list needs at least
        /// one point.
        /// </summary>
        public static double Length(this List<Point> LPoints)
        {
            if (!Licensing.ValidateFeature("FIELDDATA")) return 0;
            // llCoord starts true and turns false only when both coordinates of the first point
            // fall outside lat/long ranges (X beyond ±180 and Y beyond ±90). This matches the test
            // inside Distance.
            bool llCoord = true;
            double sumDist = 0;
            double dist = 0;
            if (LPoints[0].X > 180 || LPoints[0].X < -180)
            {
                if (LPoints[0].Y > 90 || LPoints[0].Y < -90)
                {
                    llCoord = false;
                }
            }

            Point P1 = new Point();
            Point P2 = new Point();

            if (!llCoord)
            {
                P1 = LPoints[0];
            }
            else
            {
                P1 = LPoints[0].ToUtm();
            }

            for (int i = 1; i < LPoints.Count; i++)
            {
                if (!llCoord)
                {
                    P2 = LPoints[i];
                }
                else
                {
                    P2 = LPoints[i].ToUtm();
                }

                // P1 and P2 are already projected at this point. Distance applies its own range
                // test to P1, and for projected points whose X and Y both lie outside ±180/±90 it
                // returns the planar length of the values as given.
                dist = P1.Distance(P2);

                sumDist += dist;
                // Carrying the already-projected P2 forward as the next P1 means each point is
                // projected only once.
                P1 = P2;
            }

            return sumDist;
        }

        /// <summary>
        /// Returns the unsigned area of the ring using the trapezoid form of the shoelace sum. For
        /// each edge it adds the mean Y times the change in X, including a closing edge back to the
        /// first point. The absolute value at the end makes the winding direction irrelevant.
        /// Lat/long rings are projected to UTM first, so the result is in squared projected units.
        /// Fewer than three points give 0. Example: (0,0),(0,10),(10,10),(10,0) give edges
        /// contributing 0, 100, 0 and 0, so the area is 100.
        /// </summary>
        public static double Area(this List<Point> LPoints)
        {
            if (!Licensing.ValidateFeature("FIELDDATA")) return 0;
            bool llCoord = true;

            double sumArea = 0;
            double dist = 0;
            if (LPoints.Count < 3)
            {
                return sumArea;
            }
            dist = Math.Sqrt(Math.Pow(LPoints[LPoints.Count / 2].Y - LPoints[0].Y, 2) + Math.Pow(LPoints[LPoints.Count / 2].X - LPoints[0].X, 2));
            
            if (LPoints[0].X > 180 || LPoints[0].X < -180)
            {
                if (LPoints[0].Y > 90 || LPoints[0].Y < -90)
                {
                    llCoord = false;
                }
            }

            Point P1 = new Point();

            if (!llCoord)
            {
                P1 = LPoints[0];
            }
            else
            {
                P1 = LPoints[0].ToUtm();
            }
            Point P2 = new Point();
            double n = 0;
            double d = 0;
            double area = 0;

            for (int i = 1; i < LPoints.Count; i++)
            {
                if (!llCoord)
                {
                    P2 = LPoints[i];
                }
                else
                {
                    P2 = LPoints[i].ToUtm();
                }

                // n is the mean height of the edge and d its extent along X, so n * d is the
                // signed trapezoid between the edge and the X axis. Edges running back in X
                // subtract, which leaves only the enclosed area after the loop closes.
                n = (P2.Y + P1.Y) / 2;
                d = (P2.X - P1.X);

                area = n * d;
                sumArea += area;

                P1 = P2;
            }
            // The closing edge from the last point back to the first is added separately, so
            // callers need not repeat the first point. If they do, that extra edge has d = 0 and
            // adds nothing.
            if (!llCoord)
            {
                P2 = LPoints[0];
            }
            else
            {
                P2 = LPoints[0].ToUtm();
            }

            n = (P2.Y + P1.Y) / 2;
            d = (P2.X - P1.X);

            area = n * d;
            sumArea += area;
            return Math.Abs(sumArea);
        }

        /// <summary>
        /// Adds the unsigned area of every ring in the list, so each ring counts positively and
        /// nothing is subtracted for rings lying inside others. There is no licence check here;
        /// each inner Area call does its own and gives 0 on failure. An empty outer list gives 0.
        /// </summary>
        public static double Area(this List<List<Point>> LLPoints)
        {
            double resultado = 0;

            foreach (var item in LLPoints)
            {
                resultado += item.Area();
            }

            return resultado;
        }

        /// <summary>
        /// Passes A and B to TeltanoMath.Heading as (X, Y) pairs. No licence check and no
        /// projection happen in this method.
        /// </summary>
        public static double Heading(Point A, Point B) { return TeltanoMath.Heading(A.X, A.Y, B.X, B.Y); }

        /// <summary>
        /// Scans the list for the entry nearest to point, using plain Euclidean distance on the raw
        /// coordinates with no UTM projection, even for lat/long input. Returns that index and sets
        /// distance to its length. Ties keep the earliest index because the comparison is strict.
        /// An empty list gives index -1 and distance 9999999999, and so does a list in which every
        /// distance is at least 999999999, the starting minimum. A failed licence check returns
        /// index 0 and distance 0, which looks like an exact match on the first entry.
        /// </summary>
        public static int ClosestPoint(this Point point, List<Point> LPoints, out double distance)
        {
            if (!Licensing.ValidateFeature("FIELDDATA"))
            {
                distance = 0;
                return 0;
            }
            var originx = point.X;
            var originy = point.Y;

            var index = -1;
            // min and distance start from different sentinels; only min takes part in the
            // comparison.
            var min = 999999999.0;
            distance = 9999999999;

            for (var i = 0; i < LPoints.Count; i++)
            {
                var coord = LPoints[i];
                var x = coord.X;
                var y = coord.Y;

                // Squared differences of the raw X and Y are summed here, so for lat/long input
                // the distance is in degrees and mixes longitude and latitude scales.
                var d = Math.Sqrt(Math.Pow(x - originx, 2) + Math.Pow(y - originy, 2));
                if (d < min)
                {
                    min = d;
                    index = i;
                    distance = d;
                }
            }

            return index;
        }

        /// <summary>
        /// Calcula as coordenadas de um ponto determinado por angulo e distância a partir de uma referência
        /// </summary>
        /// <param name="Angle">Angulo do ponto em relação a referencia, a partir zero graus na trigonometria</param>
        /// <param name="Distance">Distancia do ponto a referencia. Mesma medida da referencia</param>
        /// <param name="refPt">Referencia para o calculo da nova coordenada</param>
        /// <returns>XY do novo ponto calculado</returns>
        public static Point CalculateCoordinate(double Angle, double Distance, Point refPt = null)
        {
            // Angle is in radians, measured counter-clockwise from the positive X axis as Math.Cos
            // and Math.Sin expect. Distance is in the same units as refPt, and without refPt the
            // offset starts at the origin. Example: Angle π/2, Distance 10 and refPt (100, 200)
            // give about (100, 210). A failed licence check returns null instead of a point.
            if (!Licensing.ValidateFeature("FIELDDATA")) return null;
            Point newPt = new Point();
            if (refPt == null)
            {
                newPt = new Point(Distance * Math.Cos(Angle), Distance * Math.Sin(Angle));
            }
            else
            {
                newPt = new Point(Distance * Math.Cos(Angle) + refPt.X, Distance * Math.Sin(Angle) + refPt.Y);
            }

            return newPt;
        }

        /// <summary>
        /// Obtem pontos mínimo e máximo da lista de pontos
        /// </summary>
        /// <param name="LPoints"></param>
        /// <param name="Minimum">Ponto mínimo</param>
        /// <param name="Maximum">Ponto máximo</param>
        public static void GetEnvelope(this List<Point> LPoints, out Point Minimum, out Point Maximum)
        {
            // Finds the smallest and largest X and Y, and returns the lower-left and upper-right
            // corners of the bounding box. The LINQ Min and Max calls throw
            // InvalidOperationException on an empty list, so callers need at least one point. A
            // failed licence check sets both outputs to null.
            if (!Licensing.ValidateFeature("FIELDDATA"))
            {
                Minimum = Maximum = null;
                return;
            }
            // The list is scanned four times, once per bound. Because X and Y are taken
            // separately, Minimum and Maximum are usually not input points themselves.
            double minX = LPoints.Min(x => x.X);
            double maxX = LPoints.Max(x => x.X);
            double minY = LPoints.Min(x => x.Y);
            double maxY = LPoints.Max(x => x.Y);
            Minimum = new Point(minX, minY);
            Maximum = new Point(maxX, maxY);
        }


        /// <summary>
        /// Obtem os pontos mínimo e máximo da lista de pontos em formato de lista (retangulo)
        /// </summary>  
        /// <param name="LPoints"></param>
        /// <returns>Retorna os pontos de menor e maior valor de x e dos menores e maiores valor de y dentro da coordenada em forma de retangulo</returns>
        public static List<Point> GetEnvelope(this List<Point> LPoints)
        {
            // Returns the bounding box as four corners in the order (minX, minY), (minX, maxY),
            // (maxX, maxY), (maxX, minY). In the zone loop of the Espacamento methods, corners 0
            // and 1 share minX and corners 2 and 3 share maxX. That loop therefore compares the
            // zone of the west edge with the zone of the east edge. Empty input throws from LINQ
            // as in the other overload.
            if (!Licensing.ValidateFeature("FIELDDATA")) return null;
            double minimoX = LPoints.Min(x => x.X);
            double maximoX = LPoints.Max(x => x.X);
            double minimoY = LPoints.Min(x => x.Y);
            double maximoY = LPoints.Max(x => x.Y);

            return new List<Point>
            {
                new Point
                {
                    X = minimoX, Y = minimoY
                },
                new Point
                {
                    X = minimoX, Y = maximoY
                },
                new Point
                {
                    X = maximoX, Y = maximoY
                },
                new Point
                {
                    X = maximoX, Y = minimoY
                },
            };
        }

        /// <summary>
        /// Moves dDis along direction dAng (radians) from pPt. It computes the same point as
        /// CalculateCoordinate with a reference point, but has no licence check. The resampling
        /// methods use it to place interpolated points.
        /// </summary>
        private static Point PolarPT(Point pPt, double dAng, double dDis)
        {
            return new Point(pPt.X + dDis * Math.Cos(dAng), pPt.Y + dDis * Math.Sin(dAng));
        }

        /// <summary>
        /// Gets the minimal spacing at 18 m, the spacing the guidance exports resample to (037, 004).
        /// </summary>
        public static List<Point> Espacamento_Minimo(this List<Point> COORDS)
        {
            // Delegates with DMAX = 18. As a result, consecutive output points end up strictly
            // less than 18 projected units apart, by the even-step rule of the two-argument
            // overload.
            return COORDS.Espacamento_Minimo(18);
        }

        /// <summary>
        /// Gets the minimal spacing.
        /// </summary>
        /// <param name="COORDS"></param>
        /// <param name="DMAX"></param>
        public static List<Point> Espacamento_Minimo(this List<Point> COORDS, double DMAX)
        {
            // Densifies a polyline so that consecutive output points are less than DMAX apart,
            // measured in projected units. Lat/long input, judged by IsLatLong on the first point,
            // is projected to UTM. Points are then placed evenly along each segment, and every
            // output point, including the original ones, is turned back into lat/long with the
            // first point's zone and hemisphere. Planar input is worked on directly and returned
            // in its own units. Fewer than two points give an empty list.
            if (!Licensing.ValidateFeature("FIELDDATA")) return null;
            bool doubledZones = false;
            List<Point> nPOINTS = new List<Point>();
            bool latLongInput = true;

            if (COORDS.Count < 2)
            {
                return nPOINTS;
            }

            string hemisphere = string.Empty;
            int zoneNumber = 0;

            // Only the first point is tested, and the whole list is then handled as lat/long or as
            // planar.
            if (!COORDS[0].IsLatLong())
            {
                latLongInput = false;
            }
            else
            {
                List<Point> l = COORDS.GetEnvelope();
                // UTM zone = ceil((longitude + 180) / 6). Example: longitude −47 gives ceil(133 /
                // 6) = ceil(22.17) = 23.
                int firstZoneNumber = zoneNumber = (int)Math.Ceiling((l[0].X + 180) / 6);
                for (int i = 1; i < l.Count; i++)
                {
                    zoneNumber = (int)Math.Ceiling((l[i].X + 180) / 6);
                    // If any envelope corner is in a different zone, doubledZones is set and later
                    // passed to ToUtm, which then uses the alternative origin described on ToUtm.
                    // While the corners agree, the static CoordinateSystemConversion.oldOrigin is
                    // cleared on each pass, which changes state that later conversions share.
                    if (zoneNumber != firstZoneNumber)
                    {
                        doubledZones = true;
                        break;
                    }
                    else
                    {
                        CoordinateSystemConversion.oldOrigin = null;
                        doubledZones = false;
                    }
                }
                // The hemisphere comes from the sign of the first point's latitude only. A
                // latitude of exactly 0 counts as "S".
                if (COORDS[0].Y > 0)
                {
                    hemisphere = "N";
                }
                else
                {
                    hemisphere = "S";
                }

                // The zone used for converting back is recomputed from the first point itself, not
                // from the envelope. All output is therefore expressed through that point's zone,
                // even when doubledZones is set.
                zoneNumber = (int)Math.Ceiling((COORDS[0].X + 180) / 6);
            }

            Point Old = new Point();
            Point New = new Point();
            for (int i = 0; i < COORDS.Count; i++)
            {

                if (!latLongInput)
                {
                    New = COORDS[i];
                }
                else
                {
                    // The projection uses the doubledZones flag from the envelope check, while the
                    // conversion back below uses the first point's zoneNumber and hemisphere.
                    New = COORDS[i].ToUtm(doubledZones);
                }

                if (i > 0)
                {
                    var dist = Math.Sqrt(Math.Pow(New.X - Old.X, 2) + Math.Pow(New.Y - Old.Y, 2));
                    var ang = Math.Atan2(New.Y - Old.Y, New.X - Old.X);
                    // k = trunc(dist / DMAX) points are inserted at even steps of dist / (k + 1),
                    // which keeps every piece strictly shorter than DMAX. Example: dist 40 and
                    // DMAX 18 give k = 2 and steps of 13.33, so points at 13.33 and 26.67 come
                    // before the segment end at 40. A segment of 17 gives k = 0 and nothing is
                    // inserted. DMAX must be positive; zero makes the quotient infinite, which
                    // Convert.ToInt32 rejects with an OverflowException.
                    for (int j = 1; j < Convert.ToInt32(Math.Truncate(dist / DMAX)) + 1; j++)
                    {
                        if (!latLongInput)
                        {
                            var p = PolarPT(Old, ang, dist / (Convert.ToInt32(Math.Truncate(dist / DMAX)) + 1) * j);
                            // A candidate is appended only when its X or Y differs from the last
                            // output point, so exact repeats such as duplicate input points
                            // collapse into one entry. The test uses exact floating-point
                            // equality.
                            if (nPOINTS.Count == 0 || p.X != nPOINTS.Last().X || p.Y != nPOINTS.Last().Y)
                                nPOINTS.Add(p);
                        }
                        else
                        {
                            var p = (PolarPT(Old, ang, dist / (Convert.ToInt32(Math.Truncate(dist / DMAX)) + 1) * j).ToLatLong(zoneNumber, hemisphere));
                            if (nPOINTS.Count == 0 || p.X != nPOINTS.Last().X || p.Y != nPOINTS.Last().Y)
                                nPOINTS.Add(p);
                        }
                    }
                }
                if (!latLongInput)
                {
                    var p = New;
                    if (nPOINTS.Count == 0 || p.X != nPOINTS.Last().X || p.Y != nPOINTS.Last().Y)
                        nPOINTS.Add(p);
                }
                else
                {
                    // In the lat/long branch the comparison is made on the converted point, and
                    // the converted form is what gets appended. Output for lat/long input is
                    // therefore in lat/long throughout.
                    var p = (New.ToLatLong(zoneNumber, hemisphere));
                    if (nPOINTS.Count == 0 || p.X != nPOINTS.Last().X || p.Y != nPOINTS.Last().Y)
                        nPOINTS.Add(New.ToLatLong(zoneNumber, hemisphere));
                }

                // Old keeps the projected form of the point, so the next segment's length and
                // direction are measured in projected units.
                Old = New;
            }

            return nPOINTS;
        }

        /// <summary>
        /// Gets the minimal spacing.
        /// </summary>
        /// <param name="COORDS"></param>
        /// <param name="DMAX"></param>
        public static List<List<Point>> Espacamento_Minimo(this List<Point> COORDS, double DMAX, double VMAX)
        {
            // Densifies like the two-argument overload but splits the output into several lists,
            // starting a new one once the current list holds VMAX points or more. With exactly two
            // input points only the midpoint is inserted. With more points, only segments longer
            // than DMAX are split, by the same even-step rule. Lat/long handling, the zone check
            // and the duplicate test work as in the two-argument overload.
            if (!Licensing.ValidateFeature("FIELDDATA")) return null;
            bool doubledZones = false;
            bool latLongInput = true;

            if (COORDS.Count < 2)
            {
                return new List<List<Point>>();
            }

            string hemisphere = string.Empty;
            int zoneNumber = 0;

            if (!COORDS[0].IsLatLong())
            {
                latLongInput = false;
            }
            else
            {
                List<Point> l = COORDS.GetEnvelope();
                int firstZoneNumber = zoneNumber = (int)Math.Ceiling((l[0].X + 180) / 6);
                for (int i = 1; i < l.Count; i++)
                {
                    zoneNumber = (int)Math.Ceiling((l[i].X + 180) / 6);
                    if (zoneNumber != firstZoneNumber)
                    {
                        doubledZones = true;
                        break;
                    }
                    else
                    {
                        CoordinateSystemConversion.oldOrigin = null;
                        doubledZones = false;
                    }
                }

                if (COORDS[0].Y > 0)
                {
                    hemisphere = "N";
                }
                else
                {
                    hemisphere = "S";
                }

                zoneNumber = (int)Math.Ceiling((COORDS[0].X + 180) / 6);
            }

            List<Point> nPOINTS = new List<Point>();

            List<List<Point>> nnPOINTS = new List<List<Point>>();

            Point Old = new Point();
            Point New = new Point();
            Point antPt = new Point();
            bool isLast = false;

            for (int i = 0; i < COORDS.Count; i++)
            {
                // The size check runs only before each input point is handled, so one list can
                // grow past VMAX by the points a single segment adds. VMAX is compared with a
                // count, so a fractional VMAX behaves like its ceiling.
                if (nPOINTS.Count >= VMAX)
                {
                    nnPOINTS.Add(nPOINTS);
                    // nPOINTS.Last() is read before the reassignment, so the new list starts with
                    // the previous list's final point. That point appears in both lists, which
                    // lets consecutive lists join.
                    nPOINTS = new List<Point> { nPOINTS.Last() };
                }
                if (i != COORDS.Count - 1)
                {
                    isLast = false;
                }
                else
                {
                    isLast = true;
                }
                if (!latLongInput)
                {
                    New = COORDS[i];
                    if (!isLast)
                    {
                        var nextObj = COORDS[i + 1];
                    }
                }
                else
                {
                    New = COORDS[i].ToUtm();
                    if (!isLast)
                    {
                        var nextObj = COORDS[i + 1].ToUtm(doubledZones);
                    }
                }

                if (i > 0)
                {
                    var dist = Math.Sqrt(Math.Pow(New.X - Old.X, 2) + Math.Pow(New.Y - Old.Y, 2));
                    var direction = Math.Atan2(New.Y - Old.Y, New.X - Old.X);
                    // With exactly two input points the single segment always gets a midpoint,
                    // whatever its length compared with DMAX. Example: two points 10 apart give an
                    // added point at 5.
                    if (COORDS.Count == 2)
                    {
                        if (!latLongInput)
                        {
                            var p = PolarPT(Old, direction, dist / 2);
                            if (nPOINTS.Count == 0 || p.X != nPOINTS.Last().X || p.Y != nPOINTS.Last().Y)
                                nPOINTS.Add(p);
                        }
                        else
                        {
                            var p = (PolarPT(Old, direction, dist / 2).ToLatLong(zoneNumber, hemisphere));
                            if (nPOINTS.Count == 0 || p.X != nPOINTS.Last().X || p.Y != nPOINTS.Last().Y)
                                nPOINTS.Add(p);
                        }
                    }
                    else if (COORDS.Count > 2 && dist > DMAX)
                    {
                        // For three or more points, a segment is split only when it is longer than
                        // DMAX, using the even-step rule: a 40-unit segment with DMAX 18 gains
                        // points at 13.33 and 26.67.
                        for (int j = 1; j < Convert.ToInt32(Math.Truncate(dist / DMAX)) + 1; j++)
                        {
                            if (!latLongInput)
                            {
                                var p = PolarPT(Old, direction, dist / (Convert.ToInt32(Math.Truncate(dist / DMAX)) + 1) * j);
                                if (nPOINTS.Count == 0 || p.X != nPOINTS.Last().X || p.Y != nPOINTS.Last().Y)
                                    nPOINTS.Add(p);
                            }
                            else
                            {
                                var p = (PolarPT(Old, direction, dist / (Convert.ToInt32(Math.Truncate(dist / DMAX)) + 1) * j).ToLatLong(zoneNumber, hemisphere));
                                if (nPOINTS.Count == 0 || p.X != nPOINTS.Last().X || p.Y != nPOINTS.Last().Y)
                                    nPOINTS.Add(p);
                            }
                        }
                    }
                }
                if (!latLongInput)
                {
                    var p = New;
                    if (nPOINTS.Count == 0 || p.X != nPOINTS.Last().X || p.Y != nPOINTS.Last().Y)
                        nPOINTS.Add(p);
                }
                else
                {
                    var p = New.ToLatLong(zoneNumber, hemisphere);
                    if (nPOINTS.Count == 0 || p.X != nPOINTS.Last().X || p.Y != nPOINTS.Last().Y)
                        nPOINTS.Add(p);
                }

                Old = New;
            }

            // The last open list is always appended, so any input with two or more points gives at
            // least one list.
            nnPOINTS.Add(nPOINTS);

            nPOINTS = null;

            return nnPOINTS;
        }

        /// <summary>
        /// Gets the minimal spacing.
        /// </summary>
        /// <param name="COORDS"></param>
        /// <param name="DMAX"></param>
        public static List<Point> Espacamento_Minimo_Line(this List<Point> COORDS, double DMAX)
        {
            // Thins a polyline instead of densifying it. The first point is always kept, and each
            // later point is kept only when it lies more than DMAX from the last kept point, in
            // projected units; the final input point is not forced into the output. Example with
            // DMAX 10 and points along a line at 0, 4, 8, 12, 15 and 25: 0 is kept, 12 is kept (12
            // > 10), 15 is skipped (3 from 12) and 25 is kept (13 from 12). Lat/long detection,
            // projection and conversion back work as in Espacamento_Minimo.
            if (!Licensing.ValidateFeature("FIELDDATA")) return null;
            bool doubledZones = false;
            List<Point> nPOINTS = new List<Point>();
            bool latLongInput = true;

            if (COORDS.Count < 2)
            {
                return nPOINTS;
            }

            string hemisphere = string.Empty;
            int zoneNumber = 0;

            if (!COORDS[0].IsLatLong())
            {
                latLongInput = false;
            }
            else
            {
                List<Point> l = COORDS.GetEnvelope();
                int firstZoneNumber = zoneNumber = (int)Math.Ceiling((l[0].X + 180) / 6);
                for (int i = 1; i < l.Count; i++)
                {
                    zoneNumber = (int)Math.Ceiling((l[i].X + 180) / 6);
                    if (zoneNumber != firstZoneNumber)
                    {
                        doubledZones = true;
                        break;
                    }
                    else
                    {
                        CoordinateSystemConversion.oldOrigin = null;
                        doubledZones = false;
                    }
                }
                if (COORDS[0].Y > 0)
                {
                    hemisphere = "N";
                }
                else
                {
                    hemisphere = "S";
                }

                zoneNumber = (int)Math.Ceiling((COORDS[0].X + 180) / 6);
            }

            Point Old = new Point();
            Point New = new Point();

            for (int i = 0; i < COORDS.Count; i++)
            {
                bool AddPt = false;
                // Lat/long points are projected with the doubledZones flag found from the
                // envelope, so the DMAX test compares projected distances.
                if (!latLongInput)
                {
                    New = COORDS[i];
                }
                else
                {
                    New = COORDS[i].ToUtm(doubledZones);
                }

                // The first point seeds Old and is kept unconditionally.
                if (i == 0)
                {
                    AddPt = true;
                    Old = New;
                }
                else if (i > 0)
                {
                    // Old moves only when a point is kept, so the distance is measured from the
                    // last kept point.
                    if (Math.Sqrt(Math.Pow(New.X - Old.X, 2) + Math.Pow(New.Y - Old.Y, 2)) > DMAX)
                    {
                        AddPt = true;
                        Old = New;
                    }
                }

                // A kept point still passes the duplicate test, so a point that converts to the
                // same coordinates as the last output entry is not added twice.
                if (AddPt)
                {
                    if (!latLongInput)
                    {
                        var p = New;
                        if (nPOINTS.Count == 0 || p.X != nPOINTS.Last().X || p.Y != nPOINTS.Last().Y)
                            nPOINTS.Add(p);
                    }
                    else
                    {
                        var p = (New.ToLatLong(zoneNumber, hemisphere));
                        if (nPOINTS.Count == 0 || p.X != nPOINTS.Last().X || p.Y != nPOINTS.Last().Y)
                            nPOINTS.Add(New.ToLatLong(zoneNumber, hemisphere));
                    }
                }

            }

            return nPOINTS;
        }

        /// <summary>
        /// Gets the minimal spacing.
        /// </summary>
        /// <param name="COORDS"></param>
        /// <param name="DMAX"></param>
        public static List<Point> Espacamento_Minimo_Obstacle(this List<Point> COORDS, double DMAX)
        {
            // Thins a polyline like Espacamento_Minimo_Line, keeping the first point and each
            // point more than DMAX from the last kept one, in projected units. Lat/long input is
            // projected to UTM with the zone-check flag, and the kept points are converted back
            // with the first point's zone and hemisphere. Fewer than two points give an empty
            // list.
            if (!Licensing.ValidateFeature("FIELDDATA")) return null;
            bool doubledZones = false;
            List<Point> nPOINTS = new List<Point>();
            bool latLongInput = true;

            if (COORDS.Count < 2)
            {
                return nPOINTS;
            }

            string hemisphere = string.Empty;
            int zoneNumber = 0;

            if (!COORDS[0].IsLatLong())
            {
                latLongInput = false;
            }
            else
            {
                List<Point> l = COORDS.GetEnvelope();
                int firstZoneNumber = zoneNumber = (int)Math.Ceiling((l[0].X + 180) / 6);
                for (int i = 1; i < l.Count; i++)
                {
                    zoneNumber = (int)Math.Ceiling((l[i].X + 180) / 6);
                    if (zoneNumber != firstZoneNumber)
                    {
                        doubledZones = true;
                        break;
                    }
                    else
                    {
                        CoordinateSystemConversion.oldOrigin = null;
                        doubledZones = false;
                    }
                }
                if (COORDS[0].Y > 0)
                {
                    hemisphere = "N";
                }
                else
                {
                    hemisphere = "S";
                }

                zoneNumber = (int)Math.Ceiling((COORDS[0].X + 180) / 6);

            }

            // clearInterpolation tells whether the previous input point was kept. It starts true,
            // becomes false when a point is skipped, and becomes true again when a point is kept.
            bool clearInterpolation = true;

            Point Old = new Point();
            Point New = new Point();

            for (int i = 0; i < COORDS.Count; i++)
            {
                bool AddPt = false;
                if (!latLongInput)
                {
                    New = COORDS[i];
                }
                else
                {
                    New = COORDS[i].ToUtm(doubledZones);
                }

                if (i == 0)
                {
                    AddPt = true;
                    Old = New;
                }
                else if (i > 0)
                {
                    if (Math.Sqrt(Math.Pow(New.X - Old.X, 2) + Math.Pow(New.Y - Old.Y, 2)) > DMAX)
                    {
                        // When points were skipped since the last keep, Old, which still holds the
                        // last kept point, is offered to the output before the new point. The
                        // duplicate test drops it whenever it matches the list's last entry.
                        if (!clearInterpolation)
                        {
                            if (!latLongInput)
                            {
                                var p = Old;
                                if (nPOINTS.Count == 0 || p.X != nPOINTS.Last().X || p.Y != nPOINTS.Last().Y)
                                    nPOINTS.Add(p);
                            }
                            else
                            {
                                var p = (Old.ToLatLong(zoneNumber, hemisphere));
                                if (nPOINTS.Count == 0 || p.X != nPOINTS.Last().X || p.Y != nPOINTS.Last().Y)
                                    nPOINTS.Add(p);
                            }
                        }


                        AddPt = true;
                        clearInterpolation = true;
                    }
                    else
                    {
                        clearInterpolation = false;
                    }
                }

                if (AddPt)
                {
                    // Old moves only on a keep, so distances are measured from the last kept
                    // point, as in Espacamento_Minimo_Line.
                    Old = New;
                    if (!latLongInput)
                    {
                        var p = New;
                        if (nPOINTS.Count == 0 || p.X != nPOINTS.Last().X || p.Y != nPOINTS.Last().Y)
                            nPOINTS.Add(p);
                    }
                    else
                    {
                        var p = (New.ToLatLong(zoneNumber, hemisphere));
                        if (nPOINTS.Count == 0 || p.X != nPOINTS.Last().X || p.Y != nPOINTS.Last().Y)
                            nPOINTS.Add(New.ToLatLong(zoneNumber, hemisphere));
                    }
                }

            }

            return nPOINTS;
        }

        /// <summary>
        /// Gets the minimal spacing.
        /// </summary>
        /// <param name="COORDS"></param>
        /// <param name="DMAX"></param>
        public static List<List<Point>> Espacamento_WELVEDEX(this List<Point> COORDS, double DMAX)
        {
            // Adds dense markers near both ends and the middle of long segments at turns, and
            // splits the output into lists of about 1990 points. For three or more input points, a
            // segment longer than DMAX whose direction (radians, rounded to three decimals)
            // differs from the next segment's direction gets five points. They lie at 0.15, 0.25,
            // half the length, length − 0.25 and length − 0.15 from its start. Example: a 10-unit
            // segment before a turn gains points at 0.15, 0.25, 5, 9.75 and 9.85 before its end at
            // 10. Two-point input gets only a midpoint.
            if (!Licensing.ValidateFeature("FIELDDATA")) return null;
            bool doubledZones = false;
            bool latLongInput = true;

            if (COORDS.Count < 2)
            {
                return new List<List<Point>>();
            }

            string hemisphere = string.Empty;
            int zoneNumber = 0;

            if (!COORDS[0].IsLatLong())
            {
                latLongInput = false;
            }
            else
            {
                List<Point> l = COORDS.GetEnvelope();
                int firstZoneNumber = zoneNumber = (int)Math.Ceiling((l[0].X + 180) / 6);
                for (int i = 1; i < l.Count; i++)
                {
                    zoneNumber = (int)Math.Ceiling((l[i].X + 180) / 6);
                    if (zoneNumber != firstZoneNumber)
                    {
                        doubledZones = true;
                        break;
                    }
                    else
                    {
                        CoordinateSystemConversion.oldOrigin = null;
                        doubledZones = false;
                    }
                }

                if (COORDS[0].Y > 0)
                {
                    hemisphere = "N";
                }
                else
                {
                    hemisphere = "S";
                }

                zoneNumber = (int)Math.Ceiling((COORDS[0].X + 180) / 6);

            }

            List<Point> nPOINTS = new List<Point>();

            List<List<Point>> nnPOINTS = new List<List<Point>>();

            Point Old = new Point();
            Point New = new Point();
            Point nextObj = new Point();
            bool isLast = false;

            for (int i = 0; i < COORDS.Count; i++)
            {
                // The split threshold is fixed at 1990 and, as in the VMAX overload, is checked
                // only before each input point. Each new list starts with the last point of the
                // old one.
                if (nPOINTS.Count >= 1990)
                {
                    nnPOINTS.Add(nPOINTS);
                    nPOINTS = new List<Point> { nPOINTS.Last() };
                }
                if (i != COORDS.Count - 1)
                {
                    isLast = false;
                }
                else
                {
                    isLast = true;
                }
                if (!latLongInput)
                {
                    New = COORDS[i];
                    if (!isLast)
                    {
                        nextObj = COORDS[i + 1];
                    }
                    else
                    {
                        // nextObj is null only for the last input point. It is not read then,
                        // because isLast switches the comparison direction to the reverse of the
                        // current segment.
                        nextObj = null;
                    }
                }
                else
                {
                    New = COORDS[i].ToUtm();
                    if (!isLast)
                    {
                        nextObj = COORDS[i + 1].ToUtm(doubledZones);
                    }
                    else
                    {
                        nextObj = null;
                    }
                }

                if (i > 0)
                {
                    var dist = Math.Sqrt(Math.Pow(New.X - Old.X, 2) + Math.Pow(New.Y - Old.Y, 2));
                    var direction = Math.Atan2(New.Y - Old.Y, New.X - Old.X);
                    var nextDir = direction;
                    if (!isLast)
                    {
                        // nextDir is the direction of the segment leaving the current point;
                        // straight continuations give equal rounded values and get no markers.
                        nextDir = Math.Atan2(nextObj.Y - New.Y, nextObj.X - New.X);
                    }
                    else
                    {
                        // For the last point, the comparison direction points back toward Old and
                        // differs from direction by π. The rounded values therefore differ, and
                        // the final segment qualifies whenever it is longer than DMAX.
                        nextDir = Math.Atan2(Old.Y - New.Y, Old.X - New.X);
                    }
                    if (COORDS.Count == 2)
                    {
                        if (!latLongInput)
                        {
                            var p = PolarPT(Old, direction, dist / 2);
                            if (nPOINTS.Count == 0 || p.X != nPOINTS.Last().X || p.Y != nPOINTS.Last().Y)
                                nPOINTS.Add(p);
                        }
                        else
                        {
                            var p = (PolarPT(Old, direction, dist / 2).ToLatLong(zoneNumber, hemisphere));

                            if (nPOINTS.Count == 0 || p.X != nPOINTS.Last().X || p.Y != nPOINTS.Last().Y)
                                nPOINTS.Add(p);
                        }
                    }
                    else if (COORDS.Count > 2 && dist > DMAX & Math.Round(direction, 3) != Math.Round(nextDir, 3))
                    {
                        // The five markers are appended directly, without the duplicate test used
                        // for other output points.
                        if (!latLongInput)
                        {
                            nPOINTS.Add(PolarPT(Old, direction, .15));
                            nPOINTS.Add(PolarPT(Old, direction, .25));
                            nPOINTS.Add(PolarPT(Old, direction, dist / 2));
                            nPOINTS.Add(PolarPT(Old, direction, dist - .25));
                            nPOINTS.Add(PolarPT(Old, direction, dist - .15));
                        }
                        else
                        {
                            nPOINTS.Add(PolarPT(Old, direction, .15).ToLatLong(zoneNumber, hemisphere));
                            nPOINTS.Add(PolarPT(Old, direction, .25).ToLatLong(zoneNumber, hemisphere));
                            nPOINTS.Add(PolarPT(Old, direction, dist / 2).ToLatLong(zoneNumber, hemisphere));
                            nPOINTS.Add(PolarPT(Old, direction, dist - .25).ToLatLong(zoneNumber, hemisphere));
                            nPOINTS.Add(PolarPT(Old, direction, dist - .15).ToLatLong(zoneNumber, hemisphere));
                        }
                    }
                }
                if (!latLongInput)
                {
                    var p = New;
                    if (nPOINTS.Count == 0 || p.X != nPOINTS.Last().X || p.Y != nPOINTS.Last().Y)
                        nPOINTS.Add(p);
                }
                else
                {
                    // The segment's end point is added after any markers, so for lat/long input
                    // the markers and the end point are all in the first point's zone frame.
                    var p = New.ToLatLong(zoneNumber, hemisphere);
                    if (nPOINTS.Count == 0 || p.X != nPOINTS.Last().X || p.Y != nPOINTS.Last().Y)
                        nPOINTS.Add(p);
                }

                Old = New;
            }

            nnPOINTS.Add(nPOINTS);

            nPOINTS = null;

            return nnPOINTS;
        }

        /// <summary>
        /// Converte um ponto de Lat/Long para UTM
        /// </summary>
        /// <param name="P"></param>
        /// <param name="doubledZones">Se verdadeiro, devolve a coordenada no sistema UTM com a origem no meridiano do ponto dado</param>
        /// <returns>Ponto UTM</returns>
        public static Point ToUtm(this Point point, bool doubledZones = false)
        {

            // Point stores longitude in X and latitude in Y, so the two are passed to
            // CoordinateSystemConversion.ToUtm in (latitude, longitude) order. doubledZones is
            // passed through unchanged, and this method does no licence check.
            double Lat_deg = point.Y;
            double Long_deg = point.X;
		
            return CoordinateSystemConversion.ToUtm(Lat_deg, Long_deg, doubledZones);
            
        }

        /// <summary>
        /// Converte uma lista de pontos de Lat/Long para UTM
        /// </summary>
        /// <param name="LPoints"></param>
        /// <param name="doubledZones">Se verdadeiro, devolve a coordenada no sistema UTM com a origem no meridiano do ponto dado</param>
        /// <returns>Lista de Ponto UTM</returns>
        public static List<Point> ToUtm(this List<Point> LPoints, bool doubledZones = false)
        {

            // Each point is converted in order into a new list, with the same doubledZones flag
            // for all of them; the input list is not modified.
            List<Point> result = new List<Point>();
            foreach (Point item in LPoints)
            {
                double Lat_deg = item.Y;
                double Long_deg = item.X;
            
                result.Add(CoordinateSystemConversion.ToUtm(Lat_deg, Long_deg, doubledZones));
            
            }
            return result;
        }
        
        /// <summary>
        /// Converte um ponto UTM para Lat/Long
        /// </summary>
        /// <param name="point"></param>
        /// <param name="zoneNumber"></param>
        /// <param name="hemisphere"></param>
        /// <returns>Ponto Lat/Long</returns>
        public static Point ToLatLong(this Point point, int zoneNumber, string hemisphere)
        {
            // X is read as easting and Y as northing. The caller supplies the zone number and
            // hemisphere, because a UTM pair alone does not fix them. The Espacamento methods pass
            // the first input point's zone and "N" or "S".
            double easting = point.X;
            double northing = point.Y;
            return CoordinateSystemConversion.ToLatLong(easting, northing, zoneNumber, hemisphere);
        }

        /// <summary>
        /// Converte uma Lista de pontos UTM para Lat/Long
        /// </summary>
        /// <param name="LPoints"></param>
        /// <param name="zoneNumber"></param>
        /// <param name="hemisphere"></param>
        /// <returns>Lista de Ponto Lat/Long</returns>
        public static List<Point> ToLatLong(this List<Point> LPoints, int zoneNumber, string hemisphere)
        {
            // Every point is read in the frame of the single zone and hemisphere given, and the
            // results keep the input order.
            List<Point> result = new List<Point>();
            foreach (Point item in LPoints)
            {
                double northing = item.Y;
                double easting = item.X;
                result.Add(CoordinateSystemConversion.ToLatLong(easting, northing, zoneNumber, hemisphere));
            }

            return result;
        }

        /// <summary>
        /// Descobre a zona equivalente a coordenada UTM
        /// </summary>
        /// <param name="lon"></param>
        /// <param name="lat"></param>
        /// <returns>Zona UTM</returns>
        public static string FindUTMZone(double lon, double lat)
        {
            // The arguments keep their (lon, lat) order. The point overloads below pass X as lon
            // and Y as lat.
            return CoordinateSystemConversion.FindUTMZone(lon, lat);
        }

        /// <summary>
        /// Descobre a zona equivalente a coordenada UTM
        /// </summary>
        /// <param name="point"></param>
        /// <returns>Zona UTM</returns>
        public static string FindUTMZone(this Point point)
        {
            // Delegates with the point's X as longitude and Y as latitude; ToCoverage uses the
            // overload with out parameters to get the zone and hemisphere it converts back with.
            return CoordinateSystemConversion.FindUTMZone(point.X, point.Y);
        }

        /// <summary>
        /// Descobre a zona equivalente a coordenada UTM
        /// </summary>
        /// <param name="lon"></param>
        /// <param name="lat"></param>
        /// <param name="zoneNumber"></param>
        /// <param name="hemisphere"></param>
        /// <returns>Zona UTM</returns>
        public static string FindUTMZone(double lon, double lat, out int zoneNumber, out string hemisphere)
        {
            return CoordinateSystemConversion.FindUTMZone(lon, lat, out zoneNumber, out hemisphere);
        }


        /// <summary>
        /// Descobre a zona equivalente a coordenada UTM
        /// </summary>
        /// <param name="point"></param>
        /// <param name="zoneNumber"></param>
        /// <param name="hemisphere"></param>
        /// <returns>Zona UTM</returns>
        public static string FindUTMZone(this Point point, out int zoneNumber, out string hemisphere)
        {
            return CoordinateSystemConversion.FindUTMZone(point.X, point.Y, out zoneNumber, out hemisphere);
        }


        /// <summary>
        /// Verifica se é uma coordenada Lat/Long
        /// </summary>
        /// <param name="X"></param>
        /// <returns>true = Lat/Long, false = false</returns>
        public static bool IsLatLong(double X)
        {
            // Tests a single value through CoordinateSystemConversion. The point overload and the
            // list methods in this class use the two-value form instead.
            return CoordinateSystemConversion.IsLatLong(X);
        }

        /// <summary>
        /// Verifica se é uma coordenada Lat/Long
        /// </summary>
        /// <param name="X"></param>
        /// <param name="Y"></param>
        /// <returns>true = Lat/Long, false = false</returns>
        public static bool IsLatLong(double X, double Y)
        {
            return CoordinateSystemConversion.IsLatLong(X, Y);
        }

        /// <summary>
        /// Verifica se é uma coordenada Lat/Long
        /// </summary>
        /// <param name="point"></param>
        /// <returns>true = Lat/Long, false = false</returns>
        public static bool IsLatLong(this Point point)
        {
            // Only this point's X and Y are tested. The list methods here call it on the first
            // point and then treat the whole list the same way.
            return CoordinateSystemConversion.IsLatLong(point.X, point.Y);
        }
        /// <summary>
        /// Converte uma lista de pontos (Linha) para múltiplos retângulos
        /// </summary>
        /// <param name="LPoints"></param>
        /// <param name="width"></param>
        /// <param name="maxDist">Distância maxima a interpolar</param>
        /// <returns>Lista de retângulos</returns>
        public static List<List<Point>> ToCoverage(this List<Point> LPoints, double width, double? maxDist = null)
        {
            // Builds a strip of quads, width wide and centred on the line. Consecutive segments
            // are gathered into runs. A run closes when a new segment's heading differs from the
            // run's first heading by MINANGLE or more, when the length travelled since the run
            // began reaches MAXDIST, when a segment is longer than maximumDistance, or at the last
            // point. Each closed run is turned into one quad per run point right away, with the
            // heading turned evenly from the run's first heading to its last. A null maxDist, or
            // one not above zero, leaves gaps unlimited.
            if (!Licensing.ValidateFeature("FIELDDATA")) return null;
            // MAXDIST is in projected units and MINANGLE in degrees; both are fixed here, and only
            // the gap limit comes from the caller.
            double MAXDIST = 15;
            double MINANGLE = 25;
            double maximumDistance = double.MaxValue;
            if (maxDist.HasValue && maxDist.Value > 0)
            {
                maximumDistance = maxDist.Value;
            }

            List<List<Point>> result = new List<List<Point>>();

            if (LPoints.Count < 2)
            {
                return result;
            }

            // Lat/long input is projected to UTM for the work, and its quads are turned back into
            // lat/long.
            bool latLongInput = LPoints[0].IsLatLong();
            int zoneNumber = 0;
            string hemisphere = "S";

            if (latLongInput)
            {
                // The zone and hemisphere used to turn quads back into lat/long come from the
                // first point only, through FindUTMZone. Planar input keeps zone 0 and "S", which
                // are read only on the lat/long path.
                LPoints[0].FindUTMZone(out zoneNumber, out hemisphere);
            }

            Point newObj = null;
            Point nextObj = null;
            Point startCenter = null;
            Point endCenter = null;

            Point topRight = null;
            Point topLeft = null;
            Point botLeft = null;
            Point botRight = null;
            double dist = 0;
            // runHeadings keeps every segment heading of the open run in degrees, but only its
            // first and last entries are used. The first drives the turn test, and both form the
            // pair stored when the run closes.
            List<double> runHeadings = new List<double>();
            List<List<double>> runsHeadings = new List<List<double>>();
            bool isSameVec = false;
            bool isBreak = false;

            List<List<Point>> runs = new List<List<Point>>();
            List<Point> runPoints = new List<Point>();

            List<List<double>> runsLengths = new List<List<double>>();
            List<double> runLengths = new List<double>();

            // traveledDist adds up segment lengths since the last run closed, and drives the
            // MAXDIST split.
            double traveledDist = 0;

            for (int i = 0; i < LPoints.Count; i++)
            {
                if (latLongInput)
                {
                    // All geometry below is in projected units. Each lat/long point is projected
                    // twice over the loop, once as nextObj and once as newObj.
                    newObj = LPoints[i].ToUtm();
                }
                else
                {
                    newObj = LPoints[i];
                }

                if (i < LPoints.Count - 1)
                {
                    if (latLongInput)
                    {
                        nextObj = LPoints[i + 1].ToUtm();
                    }
                    else
                    {
                        nextObj = LPoints[i + 1];
                    }


                    // A segment longer than maximumDistance counts as a gap. No quad spans it, and
                    // the quad chain restarts after it.
                    if (newObj.Distance(nextObj) <= maximumDistance)
                    {
                        isBreak = false;
                        dist = newObj.Distance(nextObj);
                        var ang = newObj.Angle(nextObj);
                        traveledDist += dist;

                        // Angle returns radians in [0, 2π), so deg lies in [0, 360).
                        var deg = TeltanoMath.rad2deg(ang);
                        if (runHeadings.Count > 0)
                        {
                            var vecAnt = runHeadings.Last();
                            // The turn is measured from the run's first heading, not from the
                            // previous segment, so slow drift also closes a run once it adds up to
                            // MINANGLE. Values above 180 are folded to the smaller arc. Example: a
                            // first heading of 350° and deg of 10° give |340|, folded to 20°,
                            // which is below 25, so the run continues.
                            var diffAng = Math.Abs(runHeadings.First() - deg);
                            if (diffAng > 180)
                            {
                                diffAng = 360 - diffAng;
                            }
                            if (diffAng >= MINANGLE || traveledDist >= MAXDIST)
                            {
                                // A run is recorded as its first and last heading, its points and
                                // their following segment lengths. The runs, runsHeadings and runsLengths lists
                                // grow in step and are read back with Last().
                                runsHeadings.Add(new List<double>() { runHeadings.First(), runHeadings.Last() });
                                runs.Add(runPoints);
                                runPoints = new List<Point>();

                                runsLengths.Add(runLengths);
                                runLengths = new List<double>();

                                runHeadings.Clear();
                                // The closed run's last heading seeds the new run. The new run's
                                // first heading, and with it the angle of its first quads,
                                // therefore continues from where the previous run ended.
                                runHeadings.Add(vecAnt);

                                isSameVec = true;

                                traveledDist = 0;
                            }
                            else
                            {
                                isSameVec = false;
                            }
                            runHeadings.Add(deg);

                            // The current point, with the length of the segment leaving it, goes
                            // into the run that is open after the test. When a run has just
                            // closed, that is the new run, so the closed run ends at the previous
                            // point.
                            runPoints.Add(newObj);

                            runLengths.Add(dist);
                        }
                        else
                        {
                            runHeadings.Add(deg);

                            runPoints.Add(newObj);

                            runLengths.Add(dist);

                            // The opening segment of a fresh run is not counted toward MAXDIST.
                            // The same happens at the reset when a run closes on a turn or on
                            // distance.
                            traveledDist = 0;
                        }
                    }
                    else
                    {
                        // A gap reached with no open run gives the heading pair (0, 0) and a
                        // length of 0 for the lone point. Its quad then has zero length along the
                        // line, and its corners collapse to a pair width apart.
                        if (runHeadings.Count == 0)
                        {
                            runHeadings.Add(0);
                            dist = 0;
                        }

                        runsHeadings.Add(new List<double>() { runHeadings.First(), runHeadings.Last() });

                        // At a gap, the current point closes the run with the length still held in
                        // dist from the last accepted segment. Its far direction comes from the
                        // run's last heading.
                        runPoints.Add(newObj);

                        runs.Add(runPoints);

                        runPoints = new List<Point>();

                        runLengths.Add(dist);

                        runsLengths.Add(runLengths);

                        runLengths = new List<double>();

                        // isBreak makes the emission below reset the corner chain afterwards. The
                        // next run then starts a fresh strip instead of joining across the gap.
                        isBreak = true;
 
                        traveledDist = 0;

                        nextObj = null;
                    }
                }
                else
                {
                    // At the last point the run closes the same way as at a gap, but the corner
                    // chain is not reset afterwards.
                    if (runHeadings.Count == 0)
                    {
                        runHeadings.Add(0);
                        dist = 0;
                    }

                    runsHeadings.Add(new List<double>() { runHeadings.First(), runHeadings.Last() });

                    runPoints.Add(newObj);

                    runs.Add(runPoints);

                    runPoints = new List<Point>();

                    runLengths.Add(dist);

                    runsLengths.Add(runLengths);

                    runLengths = new List<double>();

                    isSameVec = true;

                    nextObj = null;
                }

                // Emission happens only in the iteration where a run closes. At that moment runs,
                // runsHeadings and runsLengths each have the closed run as their last entry, with
                // one length per run point.
                if (isSameVec || isBreak)
                {
                    var pts = runs.Last();

                    var argsAng = runsHeadings.Last();
                    var firstAng = argsAng[0];
                    var lastAng = argsAng[1];
                    // diff is the total turn from the first heading to the last, unwrapped across
                    // 0° only when it reaches 360 − MINANGLE (335°) in either direction; smaller
                    // differences are kept as they are. Example: a first heading of 355° and a
                    // last heading of 5° give 350, reduced to −10, so angRad rises by 10° across
                    // the run instead of falling by 350°.
                    var diff = firstAng - lastAng;
                    if (diff >= 360 - MINANGLE)
                    {
                        diff -= 360;
                    }
                    else if (diff <= MINANGLE - 360)
                    {
                        diff += 360;
                    }

                    // degree is the turn per point, so the heading used for each quad's far edge
                    // steps from the first heading toward the last. Example: a 12° turn over 4
                    // points changes angRad by 3° per quad and ends 12° below where it started.
                    var degree = diff / pts.Count;
                    var ptDist = runsLengths.Last();
                    double angRad = TeltanoMath.deg2rad(firstAng);
                    for (int j = 0; j < pts.Count; j++)
                    {
                        var pt = pts[j];
                        var lenghtSeg = ptDist[j];
                        // nextAngRad is the raw direction to the next run point, or the run's last
                        // heading for the final point. It places each quad's far centre, while the
                        // stepped angRad only orients the corners.
                        double nextAngRad = angRad;
                        if (j < pts.Count - 1)
                        {
                            nextAngRad = pt.Angle(pts[j + 1]);
                        }
                        else
                        {
                            nextAngRad = TeltanoMath.deg2rad(lastAng);
                        }

                        // The first quad of a strip starts half a segment behind the point. After
                        // that, each quad starts where the previous one ended, so consecutive
                        // quads share their centre line without gaps.
                        if (startCenter == null)
                        {
                            startCenter = CalculateCoordinate(angRad + Math.PI, lenghtSeg / 2, pt);
                        }
                        else
                        {
                            startCenter = endCenter;
                        }

                        // The far centre lies half the outgoing segment ahead of the point, so
                        // each quad reaches from midway before the point to midway after it.
                        // Example: a 10-unit segment heading east from (0,0) puts endCenter at
                        // (5,0).
                        endCenter = CalculateCoordinate(nextAngRad, lenghtSeg / 2, pt);

                        // Corners sit width/2 to each side of the centre, at angRad − π/2 for
                        // topLeft and angRad + π/2 for topRight. Example: width 6, angRad 0 and
                        // startCenter (0,0) give topLeft (0,−3) and topRight (0,3). After the
                        // first quad, the near corners are the previous quad's far corners, so the
                        // strip has no gaps between quads.
                        if (topLeft == null)
                        {
                            topLeft = CalculateCoordinate(angRad - Math.PI / 2, width / 2, startCenter);
                        }
                        else
                        {
                            topLeft = botLeft;
                        }

                        if (topRight == null)
                        {
                            topRight = CalculateCoordinate(angRad + Math.PI / 2, width / 2, startCenter);
                        }
                        else
                        {
                            topRight = botRight;
                        }

                        // angRad is stepped before the far corners are placed, so each quad's far
                        // edge is turned one step further than its near edge.
                        angRad -= TeltanoMath.deg2rad(degree);

                        botRight = CalculateCoordinate(angRad + Math.PI / 2, width / 2, endCenter);
                        botLeft = CalculateCoordinate(angRad - Math.PI / 2, width / 2, endCenter);

                        // Corners are listed topLeft, topRight, botRight, botLeft, which goes
                        // round the quad. For lat/long input each corner is converted back with
                        // the first point's zone and hemisphere.
                        if (latLongInput)
                        {
                            result.Add(new List<Point>
                            {
                                topLeft.ToLatLong(zoneNumber, hemisphere),
                                topRight.ToLatLong(zoneNumber, hemisphere),
                                botRight.ToLatLong(zoneNumber, hemisphere),
                                botLeft.ToLatLong(zoneNumber, hemisphere),
                            });
                        }
                        else
                        {
                            result.Add(new List<Point>() { topLeft, topRight, botRight, botLeft });
                        }
                    }

                    // Only a gap clears the chain. Runs closed by a turn or by MAXDIST keep
                    // topLeft, topRight and startCenter, so the next run's first quad joins onto
                    // this one. Emptying runHeadings makes the next accepted segment open a run
                    // with a fresh first heading.
                    if (isBreak)
                    {
                        topRight = null;
                        topLeft = null;
                        startCenter = null;
                        runHeadings.Clear();
                    }

                    isBreak = false;
                    isSameVec = false;
                }
            }

            return result;
        }

        /// <summary>
        /// Converte uma lista de pontos (Linha) para múltiplos retângulos
        /// </summary>
        /// <param name="LPoints"></param>
        /// <param name="LWidth"></param>
        /// <param name="maxDist">Distância maxima a interpolar</param>
        /// <returns>Lista de retângulos</returns>
        public static List<List<Point>> ToCoverage(this List<Point> LPoints, List<double> LWidth, double? maxDist = null)
        {
            // Builds runs and lays out quads exactly like the single-width ToCoverage, but reads
            // the width per input point from LWidth, which needs an entry for every index of
            // LPoints. The width read at index i is used for all quads emitted in that iteration,
            // which belong to the run that closes there. All quads of one run therefore share the
            // width of the point that closed it, while their near corners still come from the
            // previous quad.
            if (!Licensing.ValidateFeature("FIELDDATA")) return null;
            double MAXDIST = 15;
            double MINANGLE = 25;
            double maximumDistance = double.MaxValue;
            if (maxDist.HasValue && maxDist.Value > 0)
            {
                maximumDistance = maxDist.Value;
            }

            List<List<Point>> result = new List<List<Point>>();

            if (LPoints.Count < 2)
            {
                return result;
            }

            bool latLongInput = LPoints[0].IsLatLong();
            int zoneNumber = 0;
            string hemisphere = "S";

            if (latLongInput)
            {
                LPoints[0].FindUTMZone(out zoneNumber, out hemisphere);
            }

            Point newObj = null;
            Point nextObj = null;
            Point startCenter = null;
            Point endCenter = null;

            Point topRight = null;
            Point topLeft = null;
            Point botLeft = null;
            Point botRight = null;
            double dist = 0;
            List<double> runHeadings = new List<double>();
            List<List<double>> runsHeadings = new List<List<double>>();
            bool isSameVec = false;
            bool isBreak = false;

            List<List<Point>> runs = new List<List<Point>>();
            List<Point> runPoints = new List<Point>();
            List<List<double>> runsLengths = new List<List<double>>();
            List<double> runLengths = new List<double>();

            double traveledDist = 0;

            for (int i = 0; i < LPoints.Count; i++)
            {
                // LWidth[i] is read first in every iteration, so a shorter LWidth throws
                // ArgumentOutOfRangeException from the List indexer, even on iterations that emit
                // nothing.
                var width = LWidth[i];
                if (latLongInput)
                {
                    newObj = LPoints[i].ToUtm();
                }
                else
                {
                    newObj = LPoints[i];
                }

                if (i < LPoints.Count - 1)
                {
                    if (latLongInput)
                    {
                        nextObj = LPoints[i + 1].ToUtm();
                    }
                    else
                    {
                        nextObj = LPoints[i + 1];
                    }


                    // A segment longer than maximumDistance is a gap here too: the run closes and
                    // the corner chain restarts after it.
                    if (newObj.Distance(nextObj) <= maximumDistance)
                    {
                        isBreak = false;
                        dist = newObj.Distance(nextObj);
                        var ang = newObj.Angle(nextObj);
                        traveledDist += dist;

                        var deg = TeltanoMath.rad2deg(ang);
                        if (runHeadings.Count > 0)
                        {
                            var vecAnt = runHeadings.Last();
                            var diffAng = Math.Abs(runHeadings.First() - deg);
                            if (diffAng > 180)
                            {
                                diffAng = 360 - diffAng;
                            }
                            // The run split uses the same rules as the single-width overload: a
                            // turn of MINANGLE from the run's first heading, or MAXDIST travelled.
                            if (diffAng >= MINANGLE || traveledDist >= MAXDIST)
                            {
                                runsHeadings.Add(new List<double>() { runHeadings.First(), runHeadings.Last() });
                                runs.Add(runPoints);
                                runPoints = new List<Point>();

                                runsLengths.Add(runLengths);
                                runLengths = new List<double>();

                                runHeadings.Clear();
                                runHeadings.Add(vecAnt);

                                isSameVec = true;

                                traveledDist = 0;
                            }
                            else
                            {
                                isSameVec = false;
                            }
                            runHeadings.Add(deg);

                            runPoints.Add(newObj);

                            runLengths.Add(dist);
                        }
                        else
                        {
                            runHeadings.Add(deg);

                            runPoints.Add(newObj);

                            runLengths.Add(dist);

                            traveledDist = 0;
                        }
                    }
                    else
                    {
                        if (runHeadings.Count == 0)
                        {
                            runHeadings.Add(0);
                            dist = 0;
                        }

                        runsHeadings.Add(new List<double>() { runHeadings.First(), runHeadings.Last() });

                        runPoints.Add(newObj);

                        runs.Add(runPoints);

                        runPoints = new List<Point>();

                        runLengths.Add(dist);

                        runsLengths.Add(runLengths);

                        runLengths = new List<double>();

                        isBreak = true;

                        traveledDist = 0;

                        nextObj = null;
                    }
                }
                else
                {
                    if (runHeadings.Count == 0)
                    {
                        runHeadings.Add(0);
                        dist = 0;
                    }

                    runsHeadings.Add(new List<double>() { runHeadings.First(), runHeadings.Last() });

                    runPoints.Add(newObj);

                    runs.Add(runPoints);

                    runPoints = new List<Point>();

                    runLengths.Add(dist);

                    runsLengths.Add(runLengths);

                    runLengths = new List<double>();

                    isSameVec = true;

                    nextObj = null;
                }

                if (isSameVec || isBreak)
                {
                    // Emission reads the newest entries of runs, runsHeadings and runsLengths,
                    // which all describe the run that has just closed.
                    var pts = runs.Last();

                    var argsAng = runsHeadings.Last();
                    var firstAng = argsAng[0];
                    var lastAng = argsAng[1];
                    var diff = firstAng - lastAng;
                    if (diff >= 360 - MINANGLE)
                    {
                        diff -= 360;
                    }
                    else if (diff <= MINANGLE - 360)
                    {
                        diff += 360;
                    }

                    // degree spreads the unwrapped turn evenly over the run's points, exactly as
                    // in the single-width overload.
                    var degree = diff / pts.Count;
                    var ptDist = runsLengths.Last();
                    double angRad = TeltanoMath.deg2rad(firstAng);
                    for (int j = 0; j < pts.Count; j++)
                    {
                        var pt = pts[j];
                        var lenghtSeg = ptDist[j];
                        double nextAngRad = angRad;
                        if (j < pts.Count - 1)
                        {
                            nextAngRad = pt.Angle(pts[j + 1]);
                        }
                        else
                        {
                            nextAngRad = TeltanoMath.deg2rad(lastAng);
                        }

                        if (startCenter == null)
                        {
                            startCenter = CalculateCoordinate(angRad + Math.PI, lenghtSeg / 2, pt);
                        }
                        else
                        {
                            startCenter = endCenter;
                        }

                        endCenter = CalculateCoordinate(nextAngRad, lenghtSeg / 2, pt);

                        if (topLeft == null)
                        {
                            topLeft = CalculateCoordinate(angRad - Math.PI / 2, width / 2, startCenter);
                        }
                        else
                        {
                            topLeft = botLeft;
                        }

                        if (topRight == null)
                        {
                            topRight = CalculateCoordinate(angRad + Math.PI / 2, width / 2, startCenter);
                        }
                        else
                        {
                            topRight = botRight;
                        }

                        angRad -= TeltanoMath.deg2rad(degree);

                        // The far corners use this iteration's width, while the near corners may
                        // come from the previous quad built with an earlier width, so a width
                        // change shows as a tapered quad.
                        botRight = CalculateCoordinate(angRad + Math.PI / 2, width / 2, endCenter);
                        botLeft = CalculateCoordinate(angRad - Math.PI / 2, width / 2, endCenter);

                        if (latLongInput)
                        {
                            result.Add(new List<Point>
                            {
                                topLeft.ToLatLong(zoneNumber, hemisphere),
                                topRight.ToLatLong(zoneNumber, hemisphere),
                                botRight.ToLatLong(zoneNumber, hemisphere),
                                botLeft.ToLatLong(zoneNumber, hemisphere),
                            });
                        }
                        else
                        {
                            result.Add(new List<Point>() { topLeft, topRight, botRight, botLeft });
                        }
                    }

                    if (isBreak)
                    {
                        topRight = null;
                        topLeft = null;
                        startCenter = null;
                        runHeadings.Clear();
                    }

                    isBreak = false;
                    isSameVec = false;
                }
            }

            return result;
        }


        /// <summary>
        /// Converte uma lista de pontos (Linha) para múltiplos retângulos
        /// </summary>
        /// <param name="LPoints"></param>
        /// <param name="width"></param>
        /// <returns>Lista de retângulos</returns>
        public static List<List<Point>> ToCoverage_old(this List<Point> LPoints, double width, double? maxDist = null)
        {
            // A simpler strip builder without runs: every input point gets one quad, oriented by
            // the direction of its outgoing segment and reaching half that segment before and
            // after the point. When a gap longer than maximumDistance follows a point, or at the
            // last point, nextObj becomes null, and the corner chain restarts after that quad. The
            // last point, and a point before a gap, reuse the dist and angle left from the
            // previous accepted segment, or 0 at the start.
            if (!Licensing.ValidateFeature("FIELDDATA")) return null;
            double maximumDistance = double.MaxValue;
            if (maxDist.HasValue && maxDist.Value > 0)
            {
                maximumDistance = maxDist.Value;
            }

            List<List<Point>> result = new List<List<Point>>();

            if (LPoints.Count < 2)
            {
                return result;
            }

            bool latLongInput = LPoints[0].IsLatLong();
            int zoneNumber = 0;
            string hemisphere = "S";

            if (latLongInput)
            {
                LPoints[0].FindUTMZone(out zoneNumber, out hemisphere);
            }

            Point newObj = null;
            Point nextObj = null;
            Point startCenter = null;
            Point endCenter = null;

            Point topRight = null;
            Point topLeft = null;
            Point botLeft = null;
            Point botRight = null;
            double dist = 0;
            // dist and angle are updated only for accepted segments, so their previous values
            // carry over across gaps and onto the last point.
            double angle = 0;
            for (int i = 0; i < LPoints.Count; i++)
            {
                if (latLongInput)
                {
                    newObj = LPoints[i].ToUtm();
                }
                else
                {
                    newObj = LPoints[i];
                }

                if (i < LPoints.Count - 1)
                {
                    if (latLongInput)
                    {
                        nextObj = LPoints[i + 1].ToUtm();
                    }
                    else
                    {
                        nextObj = LPoints[i + 1];
                    }


                    // The gap test and the length both use Distance on projected points, so
                    // maximumDistance is in projected units.
                    if (newObj.Distance(nextObj) <= maximumDistance)
                    {
                        dist = newObj.Distance(nextObj);
                        angle = newObj.Angle(nextObj);
                    }
                    else
                    {
                        nextObj = null;
                    }
                }
                else
                {
                    nextObj = null;
                }

                // Continuity works as in ToCoverage: the near centre and corners are the previous
                // quad's far ones unless the chain was reset.
                if (startCenter == null)
                {
                    startCenter = CalculateCoordinate(angle + Math.PI, dist / 2, newObj);
                }
                else
                {
                    startCenter = endCenter;
                }

                endCenter = CalculateCoordinate(angle, dist / 2, newObj);

                if (topLeft == null)
                {
                    topLeft = CalculateCoordinate(angle - Math.PI / 2, width / 2, startCenter);
                }
                else
                {
                    topLeft = botLeft;
                }

                if (topRight == null)
                {
                    topRight = CalculateCoordinate(angle + Math.PI / 2, width / 2, startCenter);
                }
                else
                {
                    topRight = botRight;
                }

                // Near and far corners use the same angle, but after the first quad the near
                // corners are inherited from the previous quad. A turn therefore makes each quad a
                // trapezoid that joins two directions.
                botRight = CalculateCoordinate(angle + Math.PI / 2, width / 2, endCenter);
                botLeft = CalculateCoordinate(angle - Math.PI / 2, width / 2, endCenter);

                if (latLongInput)
                {
                    result.Add(new List<Point>
                    {
                        topLeft.ToLatLong(zoneNumber, hemisphere),
                        topRight.ToLatLong(zoneNumber, hemisphere),
                        botRight.ToLatLong(zoneNumber, hemisphere),
                        botLeft.ToLatLong(zoneNumber, hemisphere),
                    });
                } else
                {
                    result.Add(new List<Point>() { topLeft, topRight, botRight, botLeft });
                }

                // Resetting after the quad is built, not before, means the quad at a gap or at the
                // end is still drawn and joined to the previous one.
                if (nextObj == null)
                {
                    topRight = null;
                    topLeft = null;
                    startCenter = null;
                }
            }

            return result;
        }


        /// <summary>
        /// Organiza uma <see cref="Point"/> com dois ou três valores em uma <see cref="List{double}"/>
        /// </summary>
        /// <param name="point">Coordenada</param>
        /// <returns>Lista com a coordenada em formato de 2 ou 3 valores</returns>
        public static List<double> ToDouble(this Point point)
        {
            // Returns [X, Y] when Z is null and [X, Y, Z] otherwise, so the length of the list
            // shows whether a height was present.
            List<double> ll = new List<double>();
            if (point.Z == null)
            {
                ll = new List<double>() { point.X, point.Y };
            } else
            {
                ll = new List<double>() { point.X, point.Y, point.Z.Value };
            }

            return ll;
        }

        /// <summary>
        /// Organiza uma <see cref="List{Point}"/> em de <see cref="Point"/> em uma <see cref="List{double}"/> de <see cref="List{double}"/>
        /// </summary>
        /// <param name="points">Lista de Coordenadas</param>
        /// <returns>Lista de coordenadas em formato de 2 ou 3 valores</returns>
        public static List<List<double>> ToDouble(this List<Point> points)
        {
            // Each point is converted in order, giving one inner list of length 2 or 3 per point.
            List<List<double>> lls = new List<List<double>>();

            foreach (var point in points)
            {
                lls.Add(point.ToDouble());
            }

            return lls;
        }

        /// <summary>
        /// Organiza uma <see cref="List{double}"/>, com dois ou três valores, em <see cref="Point"/>
        /// </summary>
        /// <param name="point">Coordenada</param>
        /// <returns>Lista de coordenadas em formato de 2 ou 3 valores</returns>
        public static Point ToPoint(this List<double> point)
        {
            // Lists of one or two values take the two-value constructor and read indexes 0 and 1.
            // Every other count, including three, goes to the three-value constructor and reads
            // index 2. Values beyond the third are ignored.
            if (point?.Count > 0 && point?.Count < 3)
            {
                return new Point(point[0], point[1]);
            } else
            {
                return new Point(point[0], point[1], point[2]);
            }
        }

        /// <summary>
        /// Organiza uma <see cref="List{List{double}}"/>, de <see cref="List{double}"/> contendo dois ou três valores, em uma <see cref="List{Point}"/>
        /// </summary>
        /// <param name="points">Lista de coordenadas</param>
        /// <returns>Lista de <see cref="Point"/></returns>
        public static List<Point> ToPoint(this List<List<double>> points)
        {
            // Each inner list is converted on its own, so a mix of 2- and 3-value coordinates
            // gives points with and without Z.
            List<Point> ll = new List<Point>();

            foreach (var point in points)
            {
                ll.Add(point.ToPoint());
            }

            return ll;
        }

        public static List<Point> RemoveDuplicate(this List<Point> points, bool checkIfClosed = false, bool trim0 = false)
        {
            var limpo = Comparers.RemoveDuplicate(points.ToDouble(), checkIfClosed, trim0).ToPoint();
            // When exactly two points remain and they lie within 1e-7 of each other by Distance,
            // the second is dropped, leaving one point. For lat/long input, Distance projects both
            // points to UTM first, so the tolerance is in projected units. For planar input it
            // applies to the raw coordinates.
            if (limpo != null && limpo.Count == 2 && limpo[0].Distance(limpo[1]) <= 0.0000001)
            {
                limpo.RemoveAt(1);
            }
            return limpo;
        }
    }
}
