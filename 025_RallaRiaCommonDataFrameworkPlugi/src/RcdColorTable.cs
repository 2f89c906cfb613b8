// Written for 025 (the displays' colour palette is not in the source): the RCD colours by their palette
// index, as 026's products, recorded operations, legends and the prescription image converter read
// them. The palette itself is a plain working table of sixteen colours, not the displays' own values.
using System.Collections.Generic;
using System.Drawing;

namespace RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD
{
    /// <summary>
    /// The RCD colour palette: each colour by its index, whether it may colour a background map,
    /// the colours a crop variety may take, and the closest palette colour of any RGB value.
    /// </summary>
    public static class RcdColorTable
    {
        /// <summary>The index of the background map's own colour (white).</summary>
        public const byte BackgroundMapColorIndex = 8;

        private static readonly RcdColor[] Colors =
        {
            new RcdColor(0, Color.FromArgb(0, 0, 0), false, "Black"),
            new RcdColor(1, Color.FromArgb(255, 0, 0), true, "Red"),
            new RcdColor(2, Color.FromArgb(0, 255, 0), true, "Green"),
            new RcdColor(3, Color.FromArgb(0, 0, 255), true, "Blue"),
            new RcdColor(4, Color.FromArgb(255, 255, 0), true, "Yellow"),
            new RcdColor(5, Color.FromArgb(0, 255, 255), true, "Cyan"),
            new RcdColor(6, Color.FromArgb(255, 0, 255), true, "Magenta"),
            new RcdColor(7, Color.FromArgb(255, 128, 0), true, "Orange"),
            new RcdColor(8, Color.FromArgb(255, 255, 255), true, "White"),
            new RcdColor(9, Color.FromArgb(128, 128, 128), true, "Gray"),
            new RcdColor(10, Color.FromArgb(128, 64, 0), true, "Brown"),
            new RcdColor(11, Color.FromArgb(128, 0, 128), true, "Purple"),
            new RcdColor(12, Color.FromArgb(0, 128, 0), true, "Dark Green"),
            new RcdColor(13, Color.FromArgb(0, 0, 128), true, "Navy"),
            new RcdColor(14, Color.FromArgb(255, 128, 192), true, "Pink"),
            new RcdColor(15, Color.FromArgb(128, 128, 0), true, "Olive")
        };

        /// <summary>The indexes a crop variety's map colour may take: every colour but black and the background.</summary>
        public static readonly ICollection<byte> VarietyColorIndexes =
            new List<byte> { 1, 2, 3, 4, 5, 6, 7, 9, 10, 11, 12, 13, 14, 15 }.AsReadOnly();

        /// <summary>The colour of a palette index; null for an index the palette lacks.</summary>
        public static RcdColor GetColor(byte colorIndex)
        {
            return colorIndex < Colors.Length ? Colors[colorIndex] : null;
        }

        /// <summary>Whether an RGB value is the background map's own colour.</summary>
        public static bool IsBackgroundMapColor(byte red, byte green, byte blue)
        {
            Color background = Colors[BackgroundMapColorIndex].Color;
            return background.R == red && background.G == green && background.B == blue;
        }

        /// <summary>The index of the palette colour closest to an RGB value.</summary>
        public static byte GetClosestColorIndex(byte red, byte green, byte blue)
        {
            return GetClosestIndex(red, green, blue, false);
        }

        /// <summary>The index of the closest palette colour that may colour a background map.</summary>
        public static byte GetClosestBackgroundMapColorIndex(byte red, byte green, byte blue)
        {
            return GetClosestIndex(red, green, blue, true);
        }

        private static byte GetClosestIndex(byte red, byte green, byte blue, bool backgroundMapOnly)
        {
            byte closest = 0;
            int closestDistance = int.MaxValue;
            foreach (RcdColor rcdColor in Colors)
            {
                if (backgroundMapOnly && !rcdColor.IsValidBackgroundMapColor)
                {
                    continue;
                }
                int dr = rcdColor.Color.R - red, dg = rcdColor.Color.G - green, db = rcdColor.Color.B - blue;
                int distance = dr * dr + dg * dg + db * db;
                if (distance < closestDistance)
                {
                    closest = rcdColor.ColorIndex;
                    closestDistance = distance;
                }
            }
            return closest;
        }
    }
}
