/*
 * Contract producing an ISpatialShapeLayer from an ObjectModel.Setup.Boundary together with an
 * IBoundary passed alongside.
 */
using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Spatial;
using RallaRia.CommonDataFramework.Plugins.RCD.SpatialTools.Interfaces;

namespace RallaRia.CommonDataFramework.Plugins.RCDMapper.ExportMappers.Spatial.Boundary
{
    public interface IBoundaryShapeLayerMapper
    {
        ISpatialShapeLayer Map(ObjectModel.Setup.Boundary cdfBoundary, IBoundary eicBoundary);
    }
}
