/*
 * Holds a Bitmap and its legends; the legend cap, MaxLegendCount, is read-only.
 */
using System.Drawing;

namespace RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Spatial
{
    public interface IBackgroundImage
    {
        int MaxLegendCount { get; }

        Bitmap Image { get; set; }

        IBackgroundImageLegends ImageLegends { get; set; }
    }
}
