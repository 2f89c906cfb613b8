/*
 * Names a prescription layer and joins its rate data, an IPrescriptionData data plane, to a raster
 * layer.
 */
using RallaRia.Representation.RepresentationSystem;
using RallaRia.CommonDataFramework.Plugins.RCD.SpatialTools.Interfaces;
namespace RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Spatial
{
    public interface IPrescriptionLayer : ISpatialItem
    {
        string Name { get; set; }
        IPrescriptionData Data { get; set; }
        ISpatialRasterLayer RasterLayer { get; set; }
    }
}
