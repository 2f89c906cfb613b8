using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;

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

        /// <summary>
        /// The adaptive group of the curve <paramref name="name"/> of a field, kept in <paramref name="fields"/>
        /// (the field is added when missing). A name the field already holds keeps its group; a new name takes
        /// the group number that the exports append to it ("Rows 02" is group "02"), else the field's next group.
        /// </summary>
        public static (List<Field> Fields, string Group) ExtractAdaptiveGroupNumber(this List<Field> fields, string client, string farm, string field, string name)
        {
            Field target = fields.FirstOrDefault(f => f.ClientName == client && f.FarmName == farm && f.FieldName == field);
            if (target == null)
            {
                target = new Field { ClientName = client, FarmName = farm, FieldName = field };
                fields.Add(target);
            }
            AdaptiveCurve known = target.Adaptives.FirstOrDefault(c => c.Name == name);
            if (known != null)
                return (fields, known.Group);

            Match number = Regex.Match(name ?? string.Empty, @"\s(\d{2})$");
            string group = number.Success ? number.Groups[1].Value : target.Adaptives.Select(c => c.Group).Distinct().Count().ToString("00");
            target.Adaptives.Add(new AdaptiveCurve { Name = name, Group = group, Points = new List<Point>() });
            return (fields, group);
        }
    }
}
