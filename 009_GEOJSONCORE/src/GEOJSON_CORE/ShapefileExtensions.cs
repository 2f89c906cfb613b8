/*
 * Writes a feature set to a shapefile, picking a default file name from the geometry type when
 * none is given. Failures come back as false rather than thrown. The last attempted path and the
 * last caught exception stay in public static fields that every call shares, so callers read them
 * after a false result.
 */
using System;
using System.IO;
using Teltano.GeoAPI;
using Teltano.Shapefile;

namespace GEOJSON_CORE
{
    public static class ShapefileExtensions
    {
        /// <summary>
        /// Set before the write starts, so it holds the path even when saving then fails.
        /// </summary>
        public static string _file;
        /// <summary>
        /// Set only when an exception is caught and never cleared, so after a true result it may
        /// still describe an earlier call.
        /// </summary>
        public static Exception _exception;
        /// <summary>
        /// Saves a feature set into a shapefile
        /// </summary>
        /// <param name="fs">Feature set</param>
        /// <param name="outputPath">Output's path</param>
        /// <param name="outputFileName">Output's file name</param>
        /// <returns>True - If successful, False - Otherwise</returns>
        public static bool ToShapefile(this Featureset fs, string outputPath, string outputFileName = null)
        {
            try
            {
                if (fs == null || fs.Features == null || fs.Features.Count == 0)
                {
                    return false;
                }

                if (string.IsNullOrEmpty(outputFileName))
                {
                    // Only the five listed types get a default. For example, a MULTIPOINT set with
                    // no file name falls through here and returns false at the check below.
                    switch (fs.GeometryType)
                    {
                        case GeometryType.POLYGON:
                        case GeometryType.MULTIPOLYGON:
                            outputFileName = "POLYGONS.shp";
                            break;
                        case GeometryType.LINESTRING:
                            outputFileName = "LINES.shp";
                            break;
                        case GeometryType.POINT:
                            outputFileName = "POINTS.shp";
                            break;
                    }
                }

                if(string.IsNullOrEmpty(outputFileName))
                {
                    return false;
                }

                var file = _file = Path.Combine(outputPath, outputFileName);
                fs.Features.AddMissingFields();
                Writer.SaveAsSHP(fs, file, 4326);
            }
            catch (Exception e)
            {
                _exception = e;
                return false;
            }

            return true;
        }
    }
}
