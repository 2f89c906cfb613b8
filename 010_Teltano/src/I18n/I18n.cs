using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace AGK_Translation_Loader
{
    /// <summary>
    /// The program's texts by key ("@GEI_IMP_title"), read by Load from AGK_Translation.txt beside this assembly:
    /// one "key=text" a line, "\n" standing for a line break. The language comes from AgroCAD's LANGUAGE.txt.
    /// </summary>
    public static class I18n
    {
        private const string LanguageFile = @"C:\Teltano\AgroCAD\Config\LANGUAGE.txt";

        /// <summary>Language code: "pt", "en" or "es".</summary>
        public static string language = "pt";

        /// <summary>Encoding of the text file.</summary>
        public static Encoding encoding = Encoding.UTF8;

        private static readonly Dictionary<string, string> texts = new Dictionary<string, string>();

        public static void Load()
        {
            language = Teltano.LicenseSystem.GetLanguage(LanguageFile).Item1;
            string folder = Path.GetDirectoryName(new Uri(typeof(I18n).Assembly.CodeBase).LocalPath); // where it was loaded from, even if shadow-copied
            string file = Path.Combine(folder, "AGK_Translation.txt");
            texts.Clear();
            foreach (string line in File.ReadAllLines(file, encoding))
            {
                int eq = line.IndexOf('=');
                if (eq > 0)
                    texts[line.Substring(0, eq).Trim()] = line.Substring(eq + 1).Replace("\\n", "\n");
            }
        }

        /// <summary>The text of a key; the key itself when it has none.</summary>
        public static string TXT(string key)
        {
            return key != null && texts.TryGetValue(key, out string text) ? text : key;
        }
    }
}
