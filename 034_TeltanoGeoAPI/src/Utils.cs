using System;
using System.Collections.Generic;
using System.IO;

namespace Teltano.GeoAPI
{
    public static class Utils
    {
        /// <summary>
        /// Reads the columns that are never turned into numbers on import. Each line of the file is
        /// <c>NAME:&lt;column name&gt;</c> (a column of that name) or <c>CODE:&lt;text&gt;</c> (any column whose
        /// name holds that text). A missing file gives two empty lists.
        /// </summary>
        public static (List<string> names, List<string> codes) GetColumnConversionExclusions(string path)
        {
            var names = new List<string>();
            var codes = new List<string>();
            if (!File.Exists(path))
                return (names, codes);
            foreach (var line in File.ReadAllLines(path))
            {
                var parts = line.Split(new[] { ':' }, 2);
                if (parts.Length < 2 || parts[1].Trim().Length == 0)
                    continue;
                var key = parts[0].Trim().ToUpperInvariant();
                if (key == "NAME")
                    names.Add(parts[1].Trim().ToUpperInvariant());
                else if (key == "CODE")
                    codes.Add(parts[1].Trim());
            }
            return (names, codes);
        }

        /// <summary>
        /// Size in kb of the .shp file holding <paramref name="count"/> single-part features with
        /// <paramref name="vertices"/> vertices in all.
        /// </summary>
        public static double ShapefileSize(int count, int vertices, GeometryType geometryType)
        {
            // 100 bytes of file header; each record has an 8-byte header. A point record holds its type and
            // X, Y (20 bytes); a line or polygon record its type, box, part and point counts, one part index
            // (48 bytes) and 16 bytes a vertex.
            double bytes = 100;
            if (geometryType == GeometryType.Point)
                bytes += count * 28.0;
            else
                bytes += count * 56.0 + vertices * 16.0;
            return bytes / 1024;
        }
    }
}
