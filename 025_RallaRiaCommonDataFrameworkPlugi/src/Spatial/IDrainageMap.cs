/*
 * Wraps a single shape layer as a spatial item for drainage data.
 */
using RallaRia.CommonDataFramework.Plugins.RCD.SpatialTools.Interfaces;

namespace RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Spatial
{
    public interface IDrainageMap :ISpatialItem
    {
        ISpatialShapeLayer ShapeLayer { get; set; }
    }
}
