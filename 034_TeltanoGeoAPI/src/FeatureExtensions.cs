using System.Collections.Generic;
using System.Linq;
using Teltano.FieldData;

namespace Teltano.GeoAPI
{
    public static class FeatureExtensions
    {
        /// <summary>
        /// One polygon for each external boundary, holding as holes the internal boundaries that lie inside
        /// it. Null when there is no external boundary.
        /// </summary>
        public static MultiPolygon CreateMultiPolygon(List<Boundary> externals, List<Boundary> internals)
        {
            if (externals == null || externals.Count == 0)
                return null;
            var result = new MultiPolygon();
            foreach (var external in externals)
            {
                var polygon = new Polygon { OuterRing = external.Points };
                var shell = polygon.To_NTS_Geometry();
                foreach (var hole in internals ?? new List<Boundary>())
                {
                    if (shell != null && shell.Contains(new Polygon { OuterRing = hole.Points }.To_NTS_Geometry()))
                        polygon.InnerRings.Add(new Ring { Points = hole.Points });
                }
                result.Polygons.Add(polygon);
            }
            return result;
        }
    }
}
