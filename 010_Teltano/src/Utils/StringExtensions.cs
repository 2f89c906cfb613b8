using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace Teltano.Utils
{
    public static class StringExtensions
    {
        /// <summary>
        /// Keeps letters, digits and the allowed texts; every other character is replaced by replacement.
        /// </summary>
        public static string ValidateString(this string text, string replacement, List<string> allowed)
        {
            if (string.IsNullOrEmpty(text))
                return text;
            var result = new StringBuilder();
            foreach (char ch in text)
            {
                if (char.IsLetterOrDigit(ch) || allowed?.Contains(ch.ToString()) == true)
                    result.Append(ch);
                else
                    result.Append(replacement);
            }
            return result.ToString();
        }

        /// <summary>
        /// Keeps letters, digits and the allowed texts, dropping every other character.
        /// </summary>
        public static string ValidateString(string text, List<string> allowed)
        {
            return ValidateString(text, "", allowed);
        }

        /// <summary>
        /// True when the text holds a character that could not be decoded (U+FFFD).
        /// </summary>
        public static bool DetectInvalidChars(string text)
        {
            return !string.IsNullOrEmpty(text) && text.Contains('\uFFFD');
        }

        /// <summary>
        /// Reads text whose UTF-8 bytes were taken as the system's default code page.
        /// </summary>
        public static string ToUTF8(this string text)
        {
            return string.IsNullOrEmpty(text) ? "" : Encoding.UTF8.GetString(Encoding.Default.GetBytes(text));
        }

        /// <summary>
        /// Reads text whose UTF-8 bytes were taken as Windows-1252.
        /// </summary>
        public static string ANSIToUTF8(this string text)
        {
            return string.IsNullOrEmpty(text) ? "" : Encoding.UTF8.GetString(Encoding.GetEncoding(1252).GetBytes(text));
        }

        public static bool ContainsAny(this string text, IEnumerable<string> values, StringComparison comparison = StringComparison.Ordinal)
        {
            return text != null && values != null && values.Any(v => text.IndexOf(v, comparison) >= 0);
        }

        public static bool ContainsAny(this string text, string value, StringComparison comparison = StringComparison.Ordinal)
        {
            return ContainsAny(text, new[] { value }, comparison);
        }

        /// <summary>
        /// How many times value occurs in text, without overlaps ("a__b__c" holds "__" twice).
        /// </summary>
        public static int CountSubstring(this string text, string value)
        {
            int count = 0;
            for (int i = text.IndexOf(value, StringComparison.Ordinal); i >= 0 && value.Length > 0; i = text.IndexOf(value, i + value.Length, StringComparison.Ordinal))
                count++;
            return count;
        }

        /// <summary>
        /// A name not yet in names, which it is added to: the name itself (the prefix when it is empty), then the
        /// same with " 2", " 3" ... appended.
        /// </summary>
        public static string GenerateSequenceName(this string name, string prefix, ref List<string> names)
        {
            string baseName = string.IsNullOrWhiteSpace(name) ? prefix : name;
            string result = baseName;
            for (int n = 2; names.Contains(result, StringComparer.OrdinalIgnoreCase); n++)
                result = baseName + " " + n;
            names.Add(result);
            return result;
        }
    }
}
