using System.Drawing;

namespace RallaRia.CommonDataFramework.ObjectModel.Utilities.Color
{
    /// <summary>
    /// Color Extensions
    /// </summary>
    public static class ColorExtensions
    {
        #region Methods

        /// <summary>
        /// Converts a system color to its html representation
        /// </summary>
        /// <param name="color">Color</param>
        /// <returns>HTML Color String</returns>
        public static string ToHtml(this System.Drawing.Color color)
        {
            // Transparent is matched by equality, not by alpha, so other fully transparent colors
            // still return opaque RGB.
            if (color == System.Drawing.Color.Transparent)
            {
                return "#00FFFFFF";
            }

            // Alpha is dropped, giving six hex digits, e.g. R=255,G=128,B=0 gives "#FF8000".
            return string.Format("#{0:X2}{1:X2}{2:X2}", color.R, color.G, color.B);
        }

        /// <summary>
        /// Converts an ARGB color value to its html representation
        /// </summary>
        /// <param name="argb">ARGB color value</param>
        /// <returns>HTML Color String</returns>
        public static string ToHtml(this int argb)
        {
            // FromArgb takes the top byte as alpha, which ToHtml then discards.
            return System.Drawing.Color.FromArgb(argb).ToHtml();
        }

        /// <summary>
        /// Converts an HTML color to a System color.
        /// </summary>
        /// <param name="hexColor">Hex color</param>
        /// <returns>System.Drawing.Color</returns>
        public static System.Drawing.Color ToColor(this string hexColor)
        {
            return ColorTranslator.FromHtml(hexColor);
        }

        #endregion
    }
}
