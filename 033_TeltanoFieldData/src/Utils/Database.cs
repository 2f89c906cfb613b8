using System;
using System.Collections.Generic;
using System.Linq;
using Teltano.FieldData;

namespace Teltano.Utils
{
    /// <summary>
    /// Keys and attribute tables of the records written to the drawing and to shapefiles.
    /// Built with the field model, whose logged points (SpatialValue) it lines up.
    /// </summary>
    public static class Database
    {
        /// <summary>
        /// The record key: client#farm#field#group#type#name, then #flag when one is given ("P", "NP" for obstacles).
        /// </summary>
        public static string CreateAGKID(string client, string farm, string field, string group, string type, string name, string flag = null)
        {
            string agkid = string.Join("#", client, farm, field, group, type, name);
            return flag == null ? agkid : agkid + "#" + flag;
        }

        /// <summary>
        /// The attribute keys of the points, each once, in the order first met.
        /// </summary>
        public static List<string> SearchUnique(List<SpatialValue> points)
        {
            var keys = new List<string>();
            foreach (var point in points)
                foreach (var att in point.atts ?? new List<MeterValue>())
                    if (!keys.Contains(att.key))
                        keys.Add(att.key);
            return keys;
        }

        /// <summary>
        /// Gives every point the same attributes in the same order (that of SearchUnique); an attribute a point lacks
        /// is added with no value and the unit it has elsewhere.
        /// </summary>
        public static void AddMissingFields(List<SpatialValue> points)
        {
            var templates = new List<MeterValue>();
            foreach (var point in points)
                foreach (var att in point.atts ?? new List<MeterValue>())
                    if (templates.All(t => t.key != att.key))
                        templates.Add(att);

            foreach (var point in points.Where(p => p.atts != null))
            {
                var ordered = templates.Select(t => point.atts.Find(a => a.key == t.key) ?? new MeterValue { key = t.key, unit = t.unit }).ToList();
                point.atts.Clear();
                point.atts.AddRange(ordered);
            }
        }

        /// <summary>
        /// Column names made of letters, digits and "_" (others become "_"), of any length, made unique by
        /// appending _2, _3 ... to a name met again (ignoring case).
        /// </summary>
        public static void TreatColumnsNoCharLimit(string[] names, out List<string> treated)
        {
            treated = new List<string>();
            foreach (string name in names)
            {
                string column = (name ?? "").ValidateString("_", null);
                string unique = column;
                for (int n = 2; treated.Contains(unique, StringComparer.OrdinalIgnoreCase); n++)
                    unique = column + "_" + n;
                treated.Add(unique);
            }
        }
    }
}
