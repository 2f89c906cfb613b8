/*
 * Carries a contour shape layer together with the column and the spatial value that hold its
 * elevation.
 */
using RallaRia.CommonDataFramework.Plugins.RCD.SpatialTools.Interfaces;

namespace RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Spatial
{
    public interface IContourData : ISpatialItem

    {
        ISpatialShapeLayer ShapeLayer { get; set; }
        VariableRepresentationColumn ElevationColumn { get; set; }
        ISpatialValueRepresentationNumber ElevationSpatialValue { get; set; }
    }
}
