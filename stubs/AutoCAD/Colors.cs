// Stand-in for the AutoCAD API (Autodesk.AutoCAD.Colors): colours by layer, by index (ACI) or by RGB.
using System;

namespace Autodesk.AutoCAD.Colors
{
    public enum ColorMethod { ByLayer = 192, ByBlock = 193, ByColor = 194, ByAci = 195, ByPen = 196, Foreground = 197, LayerOff = 198, LayerFrozen = 199, None = 200 }

    public sealed class Color
    {
        Color(ColorMethod method, short index, byte r, byte g, byte b) { ColorMethod = method; ColorIndex = index; Red = r; Green = g; Blue = b; }
        public ColorMethod ColorMethod { get; }
        /// <summary>The ACI number: 256 by layer, 0 by block, 1-255; for an RGB colour the nearest index.</summary>
        public short ColorIndex { get; }
        public byte Red { get; }
        public byte Green { get; }
        public byte Blue { get; }
        public bool IsByLayer => ColorMethod == ColorMethod.ByLayer;
        public System.Drawing.Color ColorValue => System.Drawing.Color.FromArgb(Red, Green, Blue);
        public string ColorNameForDisplay => IsByLayer ? "BYLAYER" : ColorMethod == ColorMethod.ByBlock ? "BYBLOCK" : ColorMethod == ColorMethod.ByAci ? ColorIndex.ToString() : Red + "," + Green + "," + Blue;
        public EntityColor EntityColor => new EntityColor(ColorMethod, ColorIndex, Red, Green, Blue);

        public static Color FromColorIndex(ColorMethod method, short index)
        {
            if (method == ColorMethod.ByLayer) index = 256;
            if (method == ColorMethod.ByBlock) index = 0;
            var rgb = EntityColor.LookUpRgb((byte)Math.Max((short)0, Math.Min(index, (short)255)));
            return new Color(method, index, (byte)(rgb >> 16), (byte)(rgb >> 8), (byte)rgb);
        }
        public static Color FromRgb(byte red, byte green, byte blue) => new Color(ColorMethod.ByColor, EntityColor.LookUpAci(red, green, blue), red, green, blue);
        public override bool Equals(object o) => o is Color c && c.ColorMethod == ColorMethod && c.ColorIndex == ColorIndex && c.Red == Red && c.Green == Green && c.Blue == Blue;
        public override int GetHashCode() => (int)ColorMethod ^ (ColorIndex << 8) ^ (Red << 16);
        public override string ToString() => ColorNameForDisplay;
    }

    public struct EntityColor
    {
        public EntityColor(ColorMethod method, short index, byte r, byte g, byte b) { ColorMethod = method; ColorIndex = index; Red = r; Green = g; Blue = b; }
        public EntityColor(byte r, byte g, byte b) : this(ColorMethod.ByColor, LookUpAci(r, g, b), r, g, b) { }
        public ColorMethod ColorMethod { get; }
        public short ColorIndex { get; }
        public byte Red { get; }
        public byte Green { get; }
        public byte Blue { get; }

        /// <summary>RGB (0xRRGGBB) of an AutoCAD Color Index: 1-9 fixed, 10-249 hue wheels in five shades, full and pale, 250-255 greys.</summary>
        public static int LookUpRgb(byte aci)
        {
            int[] fixedColors = { 0x000000, 0xFF0000, 0xFFFF00, 0x00FF00, 0x00FFFF, 0x0000FF, 0xFF00FF, 0xFFFFFF, 0x808080, 0xC0C0C0 };
            if (aci < 10) return fixedColors[aci];
            if (aci >= 250) { int g = new[] { 51, 91, 132, 173, 214, 255 }[aci - 250]; return g << 16 | g << 8 | g; }
            double hue = (aci / 10 - 1) * 15.0, value = new[] { 1.0, 0.8, 0.6, 0.5, 0.3 }[(aci % 10) / 2], sat = aci % 2 == 0 ? 1.0 : 0.5;
            double c = value * sat, x = c * (1 - Math.Abs(hue / 60 % 2 - 1)), m = value - c;
            double r = 0, gg = 0, b = 0;
            if (hue < 60) { r = c; gg = x; } else if (hue < 120) { r = x; gg = c; } else if (hue < 180) { gg = c; b = x; }
            else if (hue < 240) { gg = x; b = c; } else if (hue < 300) { r = x; b = c; } else { r = c; b = x; }
            return (int)Math.Round((r + m) * 255) << 16 | (int)Math.Round((gg + m) * 255) << 8 | (int)Math.Round((b + m) * 255);
        }

        public static short LookUpAci(byte r, byte g, byte b)
        {
            short best = 1; double bestD = double.MaxValue;
            for (short i = 1; i < 256; i++)
            {
                int c = LookUpRgb((byte)i);
                double d = Math.Pow((c >> 16 & 255) - r, 2) + Math.Pow((c >> 8 & 255) - g, 2) + Math.Pow((c & 255) - b, 2);
                if (d < bestD) { bestD = d; best = i; }
            }
            return best;
        }
    }

    public struct Transparency
    {
        public Transparency(byte alpha) { Alpha = alpha; IsByLayer = false; }
        public Transparency(TransparencyMethod method) { Alpha = 255; IsByLayer = method == TransparencyMethod.ByLayer; }
        public byte Alpha { get; }
        public bool IsByLayer { get; }
        /// <summary>
        /// Only ByLayer and alpha exist here, so a ByBlock transparency reports IsByAlpha with
        /// alpha 255. AutoCAD keeps ByBlock apart and reports it through IsByBlock.
        /// </summary>
        public bool IsByAlpha => !IsByLayer;
    }

    public enum TransparencyMethod { ByLayer = 0, ByBlock = 1, ByAlpha = 2, ErrorValue = 3 }
}
