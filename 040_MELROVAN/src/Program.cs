// MELROVAN.Program: the add-in's language settings, which no file of 040 holds (callers: idiomac in
// Form1.OffsetsAndWatershed.cs sets AGKLANG_, AGKDNETLOADLANG in Form1.Angles.cs calls Load, the TXT of PARALELISMO.cs
// and Form1.cs read myCulture).
// Written after 013's Comandos (AGKLANG_, myCultureInfo, Main -> I18n.Load).
using System.Globalization;
using AGK_Translation_Loader;

namespace MELROVAN
{
    public static class Program
    {
        /// <summary>Language code, typed in by idiomac.</summary>
        public static string AGKLANG_ = I18n.language;

        /// <summary>Culture of the Idioma resources that TXT looks up.</summary>
        public static CultureInfo myCulture = new CultureInfo(AGKLANG_, false);

        /// <summary>Loads the program's texts and takes AGKLANG_ as the culture of TXT.</summary>
        public static void Load()
        {
            I18n.encoding = System.Text.Encoding.UTF8;
            I18n.Load();
            myCulture = new CultureInfo(AGKLANG_, false);
        }
    }
}
