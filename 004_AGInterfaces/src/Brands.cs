using System;
using System.Collections.Generic;

namespace AGInterfaces
{
    /// <summary>
    /// The brands the import and export know, and their logos: LLogos are the image files (in
    /// IMAGES\IE) in the order the brand list loads them; Find_Brand_Logo gives a logo's index.
    /// </summary>
    public static class Brands
    {
        public enum Name
        {
            AGCO, AGRES, CSV_TXT, DJI, FENDT, FIELDVIEW, FJDYNAMICS, GEOJSON, HEXAGON, ISOXML,
            IXRAREX, IXRAREX_AFS, JD_OPSCENTER, KML, MASSEY, PLA, PRECISION_PLANTING, PRIVEREX, RALLARIA, RAVEN,
            SHP, SOLINFTEC, TOPCON, TOPCON_TAP, TOPCON_TAP_API, TRIMBLE, TRIMBLE_AG, VALTRA, VERION, WELBEBEX,
        }

        public static readonly List<string> LLogos = new List<string>
        {
            "AGCO.png", "AGRES.png", "IXRAREX.png", "CSV.png", "DJI.png", "FENDT.png", "FIELDVIEW.png", "FJDYNAMICS.png",
            "JSON.png", "HEXAGON.png", "ISOXML.png", "WELBEBEX.png", "IE_JD.png", "OPSCENTER.png", "KML.png", "MASSEY.png",
            "PLA.png", "PRECISION.png", "PTx.png", "RAVEN.png", "SHP.png", "SOLINFTEC.png", "PRIVEREX.png", "TOPCON.png",
            "TAP.png", "VALTRA.png", "VERION.png",
        };

        /// <summary>Index in LLogos of the logo named key (-1, no image, when there is none).</summary>
        public static int Find_Brand_Logo(string key)
        {
            return LLogos.FindIndex(x => string.Equals(System.IO.Path.GetFileNameWithoutExtension(x), key, StringComparison.OrdinalIgnoreCase));
        }
    }
}
