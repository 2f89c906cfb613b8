/*
 * Contract that turns several point types into setup Point objects; the two aliases tell apart the
 * IPoint interfaces from the SpatialTools Common and Interfaces namespaces.
 */
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Spatial;
using CommonPoint = RallaRia.CommonDataFramework.Plugins.RCD.SpatialTools.Common.IPoint;
using SpatialToolsPoint = RallaRia.CommonDataFramework.Plugins.RCD.SpatialTools.Interfaces.IPoint;

namespace RallaRia.CommonDataFramework.Plugins.RCDMapper.ImportMappers.Spatial
{
    public interface IPointMapper
    {
        Point Map(CommonPoint eicPoint);
        /// <summary>
        /// This overload combines a spatial point with a point and takes an optional slope.
        /// </summary>
        Point Map(ISpatialPoint spatialPoint, SpatialToolsPoint point, double? slope);
        Point Map(ISpatialPoint spatialPoint);
        Point Map(SpatialToolsPoint spatialPoint);
    }
}
