/*
 * Shaped like IPrescriptionLayer but with reference data, and it can also carry an aerial Bitmap
 * and a background image with legends.
 */
using RallaRia.CommonDataFramework.Plugins.RCD.SpatialTools.Interfaces;
using RallaRia.Representation.RepresentationSystem;

namespace RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Spatial
{
    public interface IReferenceLayer : ISpatialItem
    {
        string Name { get; set; }
        IReferenceData Data { get; set; }
        ISpatialRasterLayer RasterLayer { get; set; }
        System.Drawing.Bitmap AerialImage { get; set; }
        IBackgroundImage BackgroundImage { get; set; }
    }
}
