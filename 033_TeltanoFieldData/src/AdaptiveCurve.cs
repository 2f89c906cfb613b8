using System.Collections.Generic;
using System.Linq;

namespace Teltano.FieldData
{
    /// <summary>
    /// Adaptive curve; curves of one Group ("00", "01" ...) form one guidance set.
    /// </summary>
    public class AdaptiveCurve
    {
        public List<Point> Points { get; set; }
        public string Group { get; set; }
        public double Length { get; set; }
        public string Name { get; set; }
    }

    public static class AdaptiveCurveExtension
    {
        /// <summary>
        /// The name most curves carry (the first one met on a tie); null when no curve has a name.
        /// </summary>
        public static string FindMostCommonName(this List<AdaptiveCurve> curves)
        {
            return curves.Where(c => !string.IsNullOrEmpty(c.Name))
                .GroupBy(c => c.Name)
                .OrderByDescending(g => g.Count())
                .FirstOrDefault()?.Key;
        }
    }
}
