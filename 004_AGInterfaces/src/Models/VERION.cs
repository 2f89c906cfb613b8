using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using Teltano.GeoAPI;
using Attribute = Teltano.GeoAPI.Attribute;
using Point = Teltano.GeoAPI.Point;

namespace AGInterfaces.Models
{
    /// <summary>
    /// Reads a Verion monitor's work register (WorkReg.txt): a delimited text (';', tab or ',') whose
    /// first line names the columns; the columns whose names start with LAT and LON (case ignored)
    /// hold the WGS 84 position, the others become attributes (numbers where they parse).
    /// </summary>
    internal static class VERION
    {
        internal static bool ckbAtts = true;
        internal static int _percent = 100;
        internal static double _fator = 0;

        /// <summary>
        /// The points of the file in the given EPSG code: (true when thinning dropped points, the
        /// points, the number of valid points read).
        /// </summary>
        internal static (bool cropped, Featureset points, int read) ImportVerion(string path, int epsg)
        {
            var fs = new Featureset(GeometryType.Point) { EPSG = 4326, CoordinateType = Featureset.Coordinate_Type.Geographic };
            var lines = File.ReadAllLines(path, Teltano.Utils.TeltanoIO.GetEncoding(path)).Where(l => l.Trim().Length > 0).ToList();
            if (lines.Count < 2)
                return (false, fs, 0);
            char sep = new[] { ';', '\t', ',' }.First(c => lines[0].Contains(c) || c == ',');
            var names = lines[0].Split(sep).Select(n => n.Trim().Trim('"')).ToList();
            int iLat = names.FindIndex(n => n.StartsWith("LAT", StringComparison.OrdinalIgnoreCase));
            int iLon = names.FindIndex(n => n.StartsWith("LON", StringComparison.OrdinalIgnoreCase));
            if (iLat < 0 || iLon < 0)
                return (false, fs, 0);
            int read = 0;
            bool cropped = false;
            foreach (var line in lines.Skip(1))
            {
                var values = line.Split(sep).Select(v => v.Trim().Trim('"')).ToList();
                if (values.Count != names.Count
                    || !double.TryParse(values[iLat].Replace(',', '.'), NumberStyles.Float, CultureInfo.InvariantCulture, out double lat)
                    || !double.TryParse(values[iLon].Replace(',', '.'), NumberStyles.Float, CultureInfo.InvariantCulture, out double lon))
                    continue;
                read++;
                // Thinning as in the other readers: with _percent below 100 only the points where
                // read % _fator lies in (0, 1] are kept.
                if (_percent != 100)
                {
                    var rest = read % _fator;
                    if (rest == 0 || rest > 1) { cropped = true; continue; }
                }
                var point = new Point { point = new Teltano.FieldData.Point(lon, lat, 0) };
                if (ckbAtts)
                    for (int i = 0; i < names.Count; i++)
                        if (i != iLat && i != iLon)
                            point.Attributes.Add(new Attribute(names[i], double.TryParse(values[i], NumberStyles.Float, CultureInfo.InvariantCulture, out double n) ? (object)n : values[i]));
                fs.Features.Add(point);
            }
            if (epsg != 4326 && fs.Features.Count > 0)
                fs = fs.Reproject(4326, epsg) ?? fs;
            return (cropped, fs, read);
        }
    }
}
