using System;
using System.Collections.Generic;
using System.Globalization;
using NetTopologySuite.Geometries;
using DotSpatial.Projections;
using Teltano.Licensing;
using Teltano.FieldData;

namespace Teltano.GeoAPI
{
    /// <summary>
    /// Classe para conversões/reprojeçoes de coordenadas utilzando componentes distintos como DotsSpatial,
    /// NetTopologySuite e outras funcionalidades para tratamento dos dados da forma mais eficiente possível.
    /// </summary>
    public static class CS_Convertion
    {
        /// <summary>
        /// Função para converter uma coordenada em formato string para double.
        /// Por exemplo: dmsCoord = "29° 26' 19.90\" S"
        /// </summary>
        /// <param name="dmsCoord"></param>
        /// <returns></returns>
        public static double DMS2Decimal(string dmsCoord)
        {
            // When the licence check fails, 0 is returned before the input is even looked at.
            if (!Licensing.Licensing.ValidateFeature("GEOAPI"))
            {
                return 0;
            }

            double c = 0;
            // All three markers °, ' and " must be present, or 0 is returned. Since 0 is also the
            // result of a failed licence check, a 0 result cannot tell these cases apart from a
            // real coordinate on the equator or prime meridian.
            if (!dmsCoord.Contains("°") || !dmsCoord.Contains("'") || !dmsCoord.Contains("\""))
            {
                return c;
            }

            // Trim removes only leading and trailing quote characters. The seconds mark sits
            // inside the third token and is stripped later, when seconds are parsed.
            dmsCoord = dmsCoord.Trim('"');
            // The text is split on single spaces and must give exactly four tokens, for example
            // "29°", "26'", "19.90\"" and "S". Double spaces or a missing hemisphere letter make
            // the count differ, and the result is 0.
            string[] parts = dmsCoord.Split(' ');

            if (parts.Length != 4)
            {
                return c;
            }

            double deg = Convert.ToDouble(parts[0].Trim('°'), CultureInfo.InvariantCulture);
            double min = Convert.ToDouble(parts[1].Trim('\''), CultureInfo.InvariantCulture);
            double sec = Convert.ToDouble(parts[2].Trim('"'), CultureInfo.InvariantCulture);
            string pos = parts[3];

            // Example: 29 + 26/60 + 19.90/3600 = 29 + 0.433333 + 0.005528 = 29.438861.
            c = deg + (min / 60.0 + sec / 3600.0);

            // Only S or W, in either case, make the value negative, so "S" gives -29.438861. Any
            // other letter leaves it positive.
            if (pos.ToUpper() == "S" || pos.ToUpper() == "W")
            {
                c *= -1;
            }

            return c;
        }

        /// <summary>
        /// Função para reprojetar de um sistema de projeção para outro.
        /// Essa função possui também uma flexibilidade para o sistema não específico SAD169 onde o GeoAPI possui 
        /// a opção de trabalhar com um segundo sistema de coordenadas em string +proj4 para o reconhecimento do mesmo.
        /// Para projeção -> Projected coordinate system e -> Geographic coordinate system é necessário a passagem de um dos sistemas de coordenadas por EPSG 4326.
        /// </summary>
        /// <param name="LCoords"></param>
        /// <param name="CSIn"></param>
        /// <param name="CSOut"></param>
        /// <param name="Proj4StrIN"></param>
        /// <param name="Proj4StrOUT"></param>
        /// <returns></returns>
        public static List<List<double>> Reproject(this List<List<double>> LCoords, int CSIn, int CSOut, string Proj4StrIN = null, string Proj4StrOUT = null)
        {
            // A failed licence gives null here. The no-op cases below return the input instead, so
            // callers must handle both results.
            if (!Licensing.Licensing.ValidateFeature("GEOAPI"))
            {
                return null;
            }

            List<List<double>> outlist = LCoords;

            // No work is needed for an empty list, invalid codes or equal codes, so the caller's
            // own list is returned, not a copy.
            if (LCoords.Count < 1 || CSIn < 1 || CSOut < 1 || CSIn == CSOut)
            {
                return outlist;
            }

            // Only the first coordinate is tested. Input declared as 4326 that does not look like
            // lat/long, or output asked in 4326 when the data already looks like lat/long, is
            // returned untouched because it is taken as already in the target system.
            if (CSIn == 4326)
            {
                if (!CoordinateSystemConversion.IsLatLong(LCoords[0][0], LCoords[0][1]))
                {
                    return outlist;
                }
            }
            else if (CSOut == 4326)
            {
                if (CoordinateSystemConversion.IsLatLong(LCoords[0][0], LCoords[0][1]))
                {
                    return outlist;
                }
            }

            // DotSpatial takes one flat array laid out as x0,y0,x1,y1,… so two points need four
            // slots. Z is held apart in inputZ, one slot per point.
            double[] inputCoordinates = new double[LCoords.Count * 2];
            double[] inputZ = null;
            bool has3D = false;

            // Whether heights exist is decided by the first coordinate alone. If it has three
            // values, every entry must have an index 2, or the loop below throws.
            if (LCoords[0].Count == 3)
            {
                has3D = true;

                inputZ = new double[LCoords.Count];
            }

            int j = 0;
            int k = 0;

            foreach (var co in LCoords)
            {
                inputCoordinates[j] = co[0];
                inputCoordinates[j + 1] = co[1];

                if (has3D)
                {
                    inputZ[k] = co[2];
                }

                j += 2;
                k++;
            }

            if (string.IsNullOrEmpty(Proj4StrIN))
            {
                // Every EPSG code in these two ranges gets a UTM definition for the zone and
                // hemisphere the code names, with a fixed towgs84 shift. This only
                // applies when the caller passed no string of their own.
                if ((CSIn >= 29168 && CSIn <= 29172) || (CSIn >= 29187 && CSIn <= 29195))
                {
                    Proj4StrIN = SAD69Proj4String(CSIn);
                }
            }
            if (string.IsNullOrEmpty(Proj4StrOUT))
            {
                if ((CSOut >= 29168 && CSOut <= 29172) || (CSOut >= 29187 && CSOut <= 29195))
                {
                    Proj4StrOUT = SAD69Proj4String(CSOut);
                }
            }

            ProjectionInfo from = null;

            if(!string.IsNullOrEmpty(Proj4StrIN))
            {
                // A string beginning with "+proj" is read as proj4, one beginning with "GEO" as an
                // Esri definition. Any other non-empty text is ignored and the EPSG code is used
                // instead.
                if(Proj4StrIN.Trim().StartsWith("+proj"))
                {
                    from = ProjectionInfo.FromProj4String(Proj4StrIN);
                }
                else if(Proj4StrIN.Trim().StartsWith("GEO"))
                {
                    from = ProjectionInfo.FromEsriString(Proj4StrIN);
                }
                else
                {
                    from = ProjectionInfo.FromEpsgCode(CSIn);
                }
            }
            else
            {
                from = ProjectionInfo.FromEpsgCode(CSIn);
            }

            ProjectionInfo to = null;

            if(!string.IsNullOrEmpty(Proj4StrOUT))
            {
                if(Proj4StrOUT.Trim().StartsWith("+proj"))
                {
                    to = ProjectionInfo.FromProj4String(Proj4StrOUT);
                }
                else if(Proj4StrOUT.Trim().StartsWith("GEO"))
                {
                    to = ProjectionInfo.FromEsriString(Proj4StrOUT);
                }
                else
                {
                    to = ProjectionInfo.FromEpsgCode(CSOut);
                }
            }
            else
            {
                to = ProjectionInfo.FromEpsgCode(CSOut);
            }

            try
            {
                // ReprojectPoints rewrites the interleaved array in place, starting at index 0 for
                // LCoords.Count points. Z is passed as null, so heights are not transformed; the
                // saved inputZ values are copied back unchanged.
                DotSpatial.Projections.Reproject.ReprojectPoints(inputCoordinates, null, from, to, 0, LCoords.Count);

                // Success is judged only by the first X: if it is NaN or unchanged, the original
                // list is returned as is. When DotSpatial throws, the error is passed on to the
                // caller.
                if (!Double.IsNaN(inputCoordinates[0]) && inputCoordinates[0] != LCoords[0][0])
                {
                    outlist = new List<List<double>>();

                    k = 0;

                    for (int i = 0; i < inputCoordinates.Length; i += 2)
                    {
                        if(has3D)
                        {
                            outlist.Add(new List<double> { inputCoordinates[i], inputCoordinates[i + 1], inputZ[k] });
                        }
                        else
                        {
                            outlist.Add(new List<double> { inputCoordinates[i], inputCoordinates[i + 1] });
                        }

                        k++;
                    }
                }
            }
            catch { throw; }

            return outlist;
        }

        /// <summary>
        /// Função para reprojetar de um sistema de projeção para outro.
        /// Essa função possui também uma flexibilidade para o sistema não específico SAD169 onde o GeoAPI possui 
        /// a opção de trabalhar com um segundo sistema de coordenadas em string +proj4 para o reconhecimento do mesmo.
        /// Para projeção -> Projected coordinate system e -> Geographic coordinate system é necessário a passagem de um dos sistemas de coordenadas por EPSG 4326.
        /// </summary>
        /// <param name="LCoords"></param>
        /// <param name="CSIn"></param>
        /// <param name="CSOut"></param>
        /// <param name="Proj4Str"></param>
        /// <returns></returns>
        public static List<List<double>> Reproject(this List<List<double>> LCoords, int CSIn, int CSOut, string Proj4Str = null)
        {
            // With a single string, that string describes the input system only. The output system
            // always comes from CSOut or from the built-in zone list.
            return Reproject(LCoords, CSIn, CSOut, Proj4Str, null);
        }

        /// <summary>
        /// Função para reprojetar de um sistema de projeção para outro.
        /// Essa função possui também uma flexibilidade para o sistema não específico SAD169 onde o GeoAPI possui 
        /// a opção de trabalhar com um segundo sistema de coordenadas em string +proj4 para o reconhecimento do mesmo.
        /// Para projeção -> Projected coordinate system e -> Geographic coordinate system é necessário a passagem de um dos sistemas de coordenadas por EPSG 4326.
        /// </summary>
        /// <param name="Coord"></param>
        /// <param name="CSIn"></param>
        /// <param name="CSOut"></param>
        /// <param name="Proj4Str"></param>
        /// <returns></returns>
        public static List<double> Reproject(this List<double> Coord, int CSIn, int CSOut, string Proj4Str = null)
        {
            if (!Licensing.Licensing.ValidateFeature("GEOAPI"))
            {
                return null;
            }

            List<double> outlist = Coord;

            if (Coord.Count < 2 || CSIn < 1 || CSOut < 1 || CSIn == CSOut)
            {
                return outlist;
            }

            // The coordinate is wrapped in a one-item list and element 0 is taken out again. When
            // nothing changed, this is the caller's own list.
            return Reproject(new List<List<double>>() { Coord }, CSIn, CSOut, Proj4Str)[0];
        }

        /// <summary>
        /// Função para reprojetar de um sistema de projeção para outro.
        /// Essa função possui também uma flexibilidade para o sistema não específico SAD169 onde o GeoAPI possui 
        /// a opção de trabalhar com um segundo sistema de coordenadas em string +proj4 para o reconhecimento do mesmo.
        /// Para projeção -> Projected coordinate system e -> Geographic coordinate system é necessário a passagem de um dos sistemas de coordenadas por EPSG 4326.
        /// </summary>
        /// <param name="LLPoints"></param>
        /// <param name="CSIn"></param>
        /// <param name="CSOut"></param>
        /// <param name="Proj4Str"></param>
        /// <returns></returns>
        public static List<List<Teltano.FieldData.Point>> Reproject(this List<List<Teltano.FieldData.Point>> LLPoints, int CSIn, int CSOut, string Proj4Str = null)
        {
            List<List<Teltano.FieldData.Point>> outlist = LLPoints;

            // Each inner list is reprojected on its own. The outer list is new, but an unchanged
            // inner list may be the caller's original instance.
            if (LLPoints == null || LLPoints?.Count == 0 || CSIn < 1 || CSOut < 1 || CSIn == CSOut)
            {
                return outlist;
            }

            outlist = new List<List<Teltano.FieldData.Point>>();

            foreach (var list in LLPoints)
            {
                outlist.Add(list.Reproject(CSIn, CSOut, Proj4Str));
            }

            return outlist;
        }

        /// <summary>
        /// Função para reprojetar de um sistema de projeção para outro.
        /// Essa função possui também uma flexibilidade para o sistema não específico SAD169 onde o GeoAPI possui 
        /// a opção de trabalhar com um segundo sistema de coordenadas em string +proj4 para o reconhecimento do mesmo.
        /// Para projeção -> Projected coordinate system e -> Geographic coordinate system é necessário a passagem de um dos sistemas de coordenadas por EPSG 4326.
        /// </summary>
        /// <param name="LPoints"></param>
        /// <param name="CSIn"></param>
        /// <param name="CSOut"></param>
        /// <returns></returns>
        public static List<Teltano.FieldData.Point> Reproject(this List<Teltano.FieldData.Point> LPoints, int CSIn, int CSOut)
        {
            // This calls the overload with the optional string, passing null, so only EPSG codes
            // and the built-in zone list decide the systems.
            return LPoints.Reproject(CSIn, CSOut, null);
        }

        /// <summary>
        /// Função para reprojetar de um sistema de projeção para outro.
        /// Essa função possui também uma flexibilidade para o sistema não específico SAD169 onde o GeoAPI possui 
        /// a opção de trabalhar com um segundo sistema de coordenadas em string +proj4 para o reconhecimento do mesmo.
        /// Para projeção -> Projected coordinate system e -> Geographic coordinate system é necessário a passagem de um dos sistemas de coordenadas por EPSG 4326.
        /// </summary>
        /// <param name="LPoints"></param>
        /// <param name="CSIn"></param>
        /// <param name="CSOut"></param>
        /// <param name="Proj4Str"></param>
        /// <returns></returns>
        public static List<Teltano.FieldData.Point> Reproject(this List<Teltano.FieldData.Point> LPoints, int CSIn, int CSOut, string Proj4Str = null)
        {
            if (!Licensing.Licensing.ValidateFeature("GEOAPI"))
            {
                return null;
            }

            List<Teltano.FieldData.Point> outlist = LPoints;

            if (LPoints.Count < 1 || CSIn < 1 || CSOut < 1 || CSIn == CSOut)
            {
                return outlist;
            }

            bool Is3D = false;

            // Z is nullable and 3D is decided from the first point only. Once the first point has
            // Z, every later point needs one too, because casting a null Z to double throws.
            if (LPoints[0].Z != null)
            {
                Is3D = true;
            }

            List<List<double>> LLCoords = new List<List<double>>();

            foreach (var p in LPoints)
            {
                if (Is3D)
                {
                    LLCoords.Add(new List<double> { p.X, p.Y, (double)p.Z });
                }
                else
                {
                    LLCoords.Add(new List<double> { p.X, p.Y });
                }
            }

            List<List<double>> reproLLCoords = LLCoords.Reproject(CSIn, CSOut, Proj4Str);

            // This compares references, not values. When the inner call made no change it returns
            // the same inner lists, so an equal reference means "unchanged" and LPoints itself is
            // returned.
            if (reproLLCoords[0] != LLCoords[0])
            {
                outlist = new List<Teltano.FieldData.Point>();

                foreach (var co in reproLLCoords)
                {
                    if (Is3D)
                    {
                        outlist.Add(new Teltano.FieldData.Point(co[0], co[1], co[2]));
                    }
                    else
                    {
                        outlist.Add(new Teltano.FieldData.Point(co[0], co[1]));
                    }
                }
            }

            return outlist;
        }

        /// <summary>
        /// Função para reprojetar de um sistema de projeção para outro.
        /// Essa função possui também uma flexibilidade para o sistema não específico SAD169 onde o GeoAPI possui 
        /// a opção de trabalhar com um segundo sistema de coordenadas em string +proj4 para o reconhecimento do mesmo.
        /// Para projeção -> Projected coordinate system e -> Geographic coordinate system é necessário a passagem de um dos sistemas de coordenadas por EPSG 4326.
        /// </summary>
        /// <param name="Point"></param>
        /// <param name="CSIn"></param>
        /// <param name="CSOut"></param>
        /// <returns></returns>
        public static Teltano.FieldData.Point Reproject(this Teltano.FieldData.Point Point, int CSIn, int CSOut)
        {
            return Point.Reproject(CSIn, CSOut, null);
        }

        /// <summary>
        /// Função para reprojetar de um sistema de projeção para outro.
        /// Essa função possui também uma flexibilidade para o sistema não específico SAD169 onde o GeoAPI possui 
        /// a opção de trabalhar com um segundo sistema de coordenadas em string +proj4 para o reconhecimento do mesmo.
        /// Para projeção -> Projected coordinate system e -> Geographic coordinate system é necessário a passagem de um dos sistemas de coordenadas por EPSG 4326.
        /// </summary>
        /// <param name="Point"></param>
        /// <param name="CSIn"></param>
        /// <param name="CSOut"></param>
        /// <param name="Proj4Str"></param>
        /// <returns></returns>
        public static Teltano.FieldData.Point Reproject(this Teltano.FieldData.Point Point, int CSIn, int CSOut, string Proj4Str = null)
        {
            if (!Licensing.Licensing.ValidateFeature("GEOAPI"))
            {
                return null;
            }

            Teltano.FieldData.Point outlist = Point;

            if (Point == null || CSIn < 1 || CSOut < 1 || CSIn == CSOut)
            {
                return outlist;
            }

            // The point is wrapped in a one-item list and element 0 is returned. An unconverted
            // result is the same Point instance that was passed in.
            return Reproject(new List<Teltano.FieldData.Point>() { Point }, CSIn, CSOut, Proj4Str)[0];
        }

        /// <summary>
        /// Definição proj4 SAD69 UTM para o fuso e hemisfério indicados pelo código EPSG.
        /// </summary>
        private static string SAD69Proj4String(int epsg)
        {
            bool north = epsg <= 29172;
            int zone = north ? epsg - 29150 : epsg - 29170;

            return "+proj=utm +zone=" + zone + (north ? " " : " +south ") + "+ellps=aust_SA " +
                   "+towgs84=-67.5265149,13.88,-34.2087138,0,0,0,0 " +
                   "+units=m +no_defs +type=crs";
        }

        #region NTS

        /// <summary>
        /// Função para reprojetar de um sistema de projeção para outro.
        /// </summary>
        /// <param name="LCoords"></param>
        /// <param name="CSIn"></param>
        /// <param name="CSOut"></param>
        /// <returns></returns>
        public static List<Coordinate> Reproject(List<Coordinate> LCoords, int CSIn, int CSOut)
        {
            if (!Licensing.Licensing.ValidateFeature("GEOAPI"))
            {
                return null;
            }

            List<Coordinate> outlist = LCoords;

            if (LCoords == null || LCoords?.Count == 0 || CSIn < 1 || CSOut < 1 || CSIn == CSOut)
            {
                return outlist;
            }

            if (CSIn == 4326)
            {
                if (!CoordinateSystemConversion.IsLatLong(LCoords[0][0], LCoords[0][1]))
                {
                    return outlist;
                }
            }
            else if (CSOut == 4326)
            {
                if (CoordinateSystemConversion.IsLatLong(LCoords[0][0], LCoords[0][1]))
                {
                    return outlist;
                }
            }

            // These coordinate overloads take no definition string. Only EPSG codes and the
            // built-in zone list decide the systems.
            double[] inputCoordinates = new double[LCoords.Count * 2];

            int j = 0;

            foreach (Coordinate co in LCoords)
            {
                inputCoordinates[j] = co.X;
                inputCoordinates[j + 1] = co.Y;

                j += 2;
            }

            string from_Proj4String = null;
            string to_Proj4String = null;

            if ((CSIn >= 29168 && CSIn <= 29172) || (CSIn >= 29187 && CSIn <= 29195))
            {
                from_Proj4String = SAD69Proj4String(CSIn);
            }
            if ((CSOut >= 29168 && CSOut <= 29172) || (CSOut >= 29187 && CSOut <= 29195))
            {
                to_Proj4String = SAD69Proj4String(CSOut);
            }

            ProjectionInfo from = null;

            if(!string.IsNullOrEmpty(from_Proj4String))
            {
                if(from_Proj4String.Trim().StartsWith("+proj"))
                {
                    from = ProjectionInfo.FromProj4String(from_Proj4String);
                }
                else if(from_Proj4String.Trim().StartsWith("GEO"))
                {
                    from = ProjectionInfo.FromEsriString(from_Proj4String);
                }
                else
                {
                    from = ProjectionInfo.FromEpsgCode(CSOut);
                }
            }
            else
            {
                from = ProjectionInfo.FromEpsgCode(CSIn);
            }

            ProjectionInfo to = null;

            if(!string.IsNullOrEmpty(to_Proj4String))
            {
                if(to_Proj4String.Trim().StartsWith("+proj"))
                {
                    to = ProjectionInfo.FromProj4String(to_Proj4String);
                }
                else if(to_Proj4String.Trim().StartsWith("GEO"))
                {
                    to = ProjectionInfo.FromEsriString(to_Proj4String);
                }
                else
                {
                    to = ProjectionInfo.FromEpsgCode(CSOut);
                }
            }
            else
            {
                to = ProjectionInfo.FromEpsgCode(CSOut);
            }

            DotSpatial.Projections.Reproject.ReprojectPoints(inputCoordinates, null, from, to, 0, LCoords.Count);

            // Here the output is rebuilt only when the first X changed; otherwise the input
            // list is returned.
            if (inputCoordinates[0] != LCoords[0].X)
            {
                outlist = new List<Coordinate>();

                for (int i = 0; i < inputCoordinates.Length; i += 2)
                {
                    // Only X and Y are written back, so the results are plain 2D coordinates.
                    outlist.Add(new Coordinate(inputCoordinates[i], inputCoordinates[i + 1]));
                }
            }

            return outlist;
        }

        /// <summary>
        /// Função para reprojetar de um sistema de projeção para outro.
        /// </summary>
        /// <param name="LCoords"></param>
        /// <param name="CSIn"></param>
        /// <param name="CSOut"></param>
        /// <returns></returns>
        public static List<CoordinateZ> Reproject(List<CoordinateZ> LCoords, int CSIn, int CSOut)
        {
            if (!Licensing.Licensing.ValidateFeature("GEOAPI"))
            {
                return null;
            }

            List<CoordinateZ> outlist = LCoords;

            if (LCoords == null || LCoords?.Count == 0 || CSIn < 1 || CSOut < 1 || CSIn == CSOut)
            {
                return outlist;
            }

            if (CSIn == 4326)
            {
                if (!CoordinateSystemConversion.IsLatLong(LCoords[0][0], LCoords[0][1]))
                {
                    return outlist;
                }
            }
            else if (CSOut == 4326)
            {
                if (CoordinateSystemConversion.IsLatLong(LCoords[0][0], LCoords[0][1]))
                {
                    return outlist;
                }
            }

            double[] inputCoordinates = new double[LCoords.Count * 2];
            // Heights are kept one per point and copied back unchanged, since only X/Y are
            // transformed.
            double[] inputZ = new double[LCoords.Count];

            int j = 0;
            int k = 0;
            foreach (CoordinateZ co in LCoords)
            {
                inputCoordinates[j] = co.X;
                inputCoordinates[j + 1] = co.Y;

                inputZ[k] = co.Z;

                j += 2;
                k++;
            }

            string from_Proj4String = null;
            string to_Proj4String = null;

            if ((CSIn >= 29168 && CSIn <= 29172) || (CSIn >= 29187 && CSIn <= 29195))
            {
                from_Proj4String = SAD69Proj4String(CSIn);
            }
            if ((CSOut >= 29168 && CSOut <= 29172) || (CSOut >= 29187 && CSOut <= 29195))
            {
                to_Proj4String = SAD69Proj4String(CSOut);
            }

            ProjectionInfo from = null;

            if(!string.IsNullOrEmpty(from_Proj4String))
            {
                if(from_Proj4String.Trim().StartsWith("+proj"))
                {
                    from = ProjectionInfo.FromProj4String(from_Proj4String);
                }
                else if(from_Proj4String.Trim().StartsWith("GEO"))
                {
                    from = ProjectionInfo.FromEsriString(from_Proj4String);
                }
                else
                {
                    from = ProjectionInfo.FromEpsgCode(CSOut);
                }
            }
            else
            {
                from = ProjectionInfo.FromEpsgCode(CSIn);
            }

            ProjectionInfo to = null;

            if(!string.IsNullOrEmpty(to_Proj4String))
            {
                if(to_Proj4String.Trim().StartsWith("+proj"))
                {
                    to = ProjectionInfo.FromProj4String(to_Proj4String);
                }
                else if(to_Proj4String.Trim().StartsWith("GEO"))
                {
                    to = ProjectionInfo.FromEsriString(to_Proj4String);
                }
                else
                {
                    to = ProjectionInfo.FromEpsgCode(CSOut);
                }
            }
            else
            {
                to = ProjectionInfo.FromEpsgCode(CSOut);
            }

            DotSpatial.Projections.Reproject.ReprojectPoints(inputCoordinates, null, from, to, 0, LCoords.Count);

            if (inputCoordinates[0] != LCoords[0].X)
            {
                outlist = new List<CoordinateZ>();

                for (int i = 0; i < inputCoordinates.Length; i += 2)
                {
                    // i walks the interleaved array two at a time, so i/2 is the point index;
                    // for example, i = 4 is point 2.
                    outlist.Add(new CoordinateZ(inputCoordinates[i], inputCoordinates[i + 1], inputZ[i / 2]));
                }
            }

            return outlist;
        }

        /// <summary>
        /// Função para reprojetar de um sistema de projeção para outro.
        /// </summary>
        /// <param name="LCoords"></param>
        /// <param name="CSIn"></param>
        /// <param name="CSOut"></param>
        /// <returns></returns>
        public static List<List<Coordinate>> Reproject(List<List<Coordinate>> LCoords, int CSIn, int CSOut)
        {
            if (!Licensing.Licensing.ValidateFeature("GEOAPI"))
            {
                return null;
            }

            List<List<Coordinate>> outlist = LCoords;

            if (LCoords == null || LCoords?.Count == 0 || CSIn < 1 || CSOut < 1 || CSIn == CSOut)
            {
                return outlist;
            }

            // Each ring or part is reprojected separately. Each one runs its own lat/long check on
            // its own first coordinate.
            outlist = new List<List<Coordinate>>();

            foreach (var list in LCoords)
            {
                outlist.Add(Reproject(list, CSIn, CSOut));
            }

            return outlist;
        }
        #endregion

        /// <summary>
        /// Função genérica para reprojetar as coordenadas de uma Featureset.
        /// </summary>
        /// <param name="FS"></param>
        /// <param name="CSIn"></param>
        /// <param name="CSOut"></param>
        /// <returns></returns>
        public static Featureset Reproject(this Featureset FS, int CSIn, int CSOut, string Proj4Str = null)
        {
            if (!Licensing.Licensing.ValidateFeature("GEOAPI"))
            {
                return null;
            }

            // The feature set is changed in place and the same instance is returned. Its features
            // get new geometry and EPSG is set to CSOut.
            if (FS.Features.Count == 0 || CSIn < 1 || CSOut < 1 || CSIn == CSOut)
            {
                return FS;
            }

            Teltano.FieldData.Point point = null;

            Featureset outFS = FS;

            switch (FS.GeometryType)
            {
                case GeometryType.Point:

                    foreach (var feat in FS.Features)
                    {
                        // A cast is used because the switch assumes every feature matches the
                        // set's GeometryType. A feature of another type makes the cast throw.
                        Point p = (Point)feat;

                        if (point == null)
                        {
                            point = new Teltano.FieldData.Point(FS.Features[0].point.X, FS.Features[0].point.Y);
                        }

                        p.point = p.point.Reproject(CSIn, CSOut, Proj4Str);
                    }

                    outFS.EPSG = CSOut;

                    break;
                case GeometryType.Line:

                    foreach (var feat in FS.Features)
                    {
                        Line line = (Line)feat;

                        if (point == null)
                        {
                            point = new Teltano.FieldData.Point(line.Points[0].X, line.Points[0].Y);
                        }

                        line.Points = line.Points.Reproject(CSIn, CSOut, Proj4Str);
                    }

                    outFS.EPSG = CSOut;

                    break;
                case GeometryType.Polygon:

                    foreach (var feat in FS.Features)
                    {
                        Polygon polyg = (Polygon)feat;

                        if (point == null)
                        {
                            point = new Teltano.FieldData.Point(polyg.OuterRing[0].X, polyg.OuterRing[0].Y);
                        }

                        // Outer and inner rings are reprojected one by one, so each ring's
                        // lat/long check uses its own first point.
                        polyg.OuterRing = polyg.OuterRing.Reproject(CSIn, CSOut, Proj4Str);

                        foreach (Ring anel in polyg.InnerRings)
                        {
                            anel.Points = anel.Points.Reproject(CSIn, CSOut, Proj4Str);
                        }
                    }

                    outFS.EPSG = CSOut;

                    break;
                case GeometryType.MultiPolygon:

                    foreach (var feat in FS.Features)
                    {
                        MultiPolygon multipolyg = (MultiPolygon)feat;

                        foreach (Polygon polyg in multipolyg.Polygons)
                        {
                            if (point == null)
                            {
                                point = new Teltano.FieldData.Point(polyg.OuterRing[0].X, polyg.OuterRing[0].Y);
                            }

                            polyg.OuterRing = polyg.OuterRing.Reproject(CSIn, CSOut, Proj4Str);

                            foreach (Ring anel in polyg.InnerRings)
                            {
                                anel.Points = anel.Points.Reproject(CSIn, CSOut, Proj4Str);
                            }
                        }
                    }

                    MultiPolygon multip = (MultiPolygon)FS.Features[0];

                    Polygon poly = multip.Polygons[0];

                    outFS.EPSG = CSOut;

                    break;
            }

            return outFS;
        }

        /// <summary>
        /// Função genérica para reprojetar as coordenadas de uma Lista de Featuresets.
        /// </summary>
        /// <param name="LFS"></param>
        /// <param name="CSIn"></param>
        /// <param name="CSOut"></param>
        /// <returns></returns>
        public static List<Featureset> Reproject(this List<Featureset> LFS, int CSIn, int CSOut, string Proj4Str = null)
        {
            if (!Licensing.Licensing.ValidateFeature("GEOAPI"))
            {
                return null;
            }

            // Each set is changed in place. The new list holds the same Featureset instances, or
            // null for any set whose licence check failed.
            if (CSIn < 1 || CSOut < 1 || CSIn == CSOut)
            {
                return LFS;
            }

            List<Featureset> outFS = new List<Featureset>();

            foreach (Featureset FS in LFS)
            {
                outFS.Add(Reproject(FS, CSIn, CSOut, Proj4Str));
            }

            return outFS;
        }

        /// <summary>
        /// Função para Reprojetar campo de um sistema de coordenada para outro.
        /// </summary>
        /// <param name="field"></param>
        /// <param name="CSIn"></param>
        /// <param name="CSOut"></param>
        /// <param name="Proj4Str"></param>
        /// <returns></returns>
        public static Field Reproject(this Field field, int CSIn, int CSOut, string Proj4Str = null)
        {
            if (!Licensing.Licensing.ValidateFeature("GEOAPI"))
            {
                return null;
            }

            if (CSIn < 1 || CSOut < 1 || CSIn == CSOut)
            {
                return field;
            }

            // The field object is changed in place, one geometry collection after another, and the
            // same instance is returned.
            foreach (var b in field.Boundaries)
            {
                b.Points = Reproject(b.Points, CSIn, CSOut, Proj4Str);
            }

            foreach (var h in field.Headlands)
            {
                h.Points = Reproject(h.Points, CSIn, CSOut, Proj4Str);
            }

            foreach (var a in field.ABCurves)
            {
                a.Points = Reproject(a.Points, CSIn, CSOut, Proj4Str);
            }

            foreach (var a in field.ABLines)
            {
                // The A and B points of a line are reprojected independently, each through the
                // single-point overload.
                a.A = Reproject(a.A, CSIn, CSOut, Proj4Str);
                a.B = Reproject(a.B, CSIn, CSOut, Proj4Str);
            }

            foreach (var a in field.Adaptives)
            {
                a.Points = Reproject(a.Points, CSIn, CSOut, Proj4Str);
            }

            foreach (var f in field.Flags)
            {
                f.Point = Reproject(f.Point, CSIn, CSOut, Proj4Str);
            }

            return field;
        }

        /// <summary>
        /// Função para Reprojetar campo de um sistema de coordenada para outro.
        /// </summary>
        /// <param name="LFields"></param>
        /// <param name="CSIn"></param>
        /// <param name="CSOut"></param>
        /// <param name="Proj4Str"></param>
        /// <returns></returns>
        public static List<Field> Reproject(this List<Field> LFields, int CSIn, int CSOut, string Proj4Str = null)
        {
            // There is no licence check at this level. Each field's own call checks, so a failed
            // licence leaves null entries in the returned list.
            if (CSIn < 1 || CSOut < 1 || CSIn == CSOut)
            {
                return LFields;
            }

            // The list is new, but it holds the same Field instances, each changed in place.
            List<Field> outlist = new List<Field>();

            foreach (var f in LFields)
            {
                outlist.Add(Reproject(f, CSIn, CSOut, Proj4Str));
            }

            return outlist;
        }
    }
}
