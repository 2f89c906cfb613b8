/*
 * Contract for converting points, where the alias pins Point to the ObjectModel.Setup type: one
 * Point can become an IPoint, ISpatialPoint, IAPoint or IBPoint, and an ISpatialPoint can also be
 * built from raw longitude and latitude.
 */
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Spatial;
using RallaRia.CommonDataFramework.Plugins.RCD.SpatialTools.Common;
using Point = RallaRia.CommonDataFramework.ObjectModel.Setup.Point;

namespace RallaRia.CommonDataFramework.Plugins.RCDMapper.ExportMappers.Spatial
{
    public interface IPointMapper
    {
        IPoint MapPoint(Point cdfPoint);
        ISpatialPoint MapSpatial(Point cdfPoint);
        ISpatialPoint MapSpatial(double longitude, double latitude);
        IAPoint MapAPoint(Point cdfPoint);
        IBPoint MapBPoint(Point cdfPoint);
    }
}
