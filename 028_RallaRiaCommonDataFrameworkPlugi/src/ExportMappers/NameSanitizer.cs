/*
 * Normalizes a name for export: null or empty becomes "Default", double quotes are replaced, outer
 * whitespace is trimmed and the length is capped at 20 characters.
 */
using RallaRia.CommonDataFramework.ObjectModel.Setup.Extensions;

namespace RallaRia.CommonDataFramework.Plugins.RCDMapper.ExportMappers
{
    public static class NameSanitizer
    {
        private const int Maxlength = 20;

        public static string Clean(this string name)
        {
            var cleanedName = name.IsNullOrEmpty() ? "Default" : name;
            cleanedName = cleanedName.Replace("\"", "¨");
            cleanedName = cleanedName.Trim();

            if (cleanedName.Length <= Maxlength)
            {
                return cleanedName;
            }
            // Trimmed again because the 20-character cut can end on a space, so the result may be
            // shorter than 20.
            return cleanedName.Substring(0, Maxlength).Trim();
        }
    }
}
