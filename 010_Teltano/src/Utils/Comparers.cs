using System;
using System.Collections.Generic;
using System.Linq;

namespace Teltano.Utils
{
    public static class Comparers
    {
        /// <summary>
        /// Coordinates closer than this on every axis are the same vertex.
        /// </summary>
        private const double Tolerance = 0.0000001;

        private static bool Same(List<double> a, List<double> b)
        {
            return a.Count == b.Count && a.Zip(b, (x, y) => Math.Abs(x - y) <= Tolerance).All(s => s);
        }

        /// <summary>
        /// Removes repeated vertices from a list of [x, y(, z)] coordinates. With checkIfClosed, a ring whose last vertex
        /// repeats its first stays closed; with trim0, only a vertex repeating the one just before it is removed
        /// (a path may pass the same place again), otherwise every later repeat is.
        /// </summary>
        public static List<List<double>> RemoveDuplicate(List<List<double>> coords, bool checkIfClosed, bool trim0)
        {
            if (coords == null)
                return null;

            var input = coords.ToList();
            bool closed = checkIfClosed && input.Count > 1 && Same(input[0], input[input.Count - 1]);
            if (closed)
                input.RemoveAt(input.Count - 1);

            var output = new List<List<double>>();
            foreach (var coord in input)
            {
                bool repeated = trim0
                    ? output.Count > 0 && Same(output[output.Count - 1], coord)
                    : output.Any(o => Same(o, coord));
                if (!repeated)
                    output.Add(coord);
            }

            if (closed && output.Count > 1)
                output.Add(output[0]);
            return output;
        }
    }
}
