/*
 * Converts setup points into the several RCD point types. Every overload passes Longitude first
 * and Latitude second, and a null setup point yields null.
 */
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Spatial;
using RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.Factories;
using RallaRia.CommonDataFramework.Plugins.RCD.SpatialTools.Common;
using Point = RallaRia.CommonDataFramework.ObjectModel.Setup.Point;

namespace RallaRia.CommonDataFramework.Plugins.RCDMapper.ExportMappers.Spatial
{
  public class PointMapper : IPointMapper
  {
    private readonly IRcdModelFactory _factory;

    public PointMapper( IRcdModelFactory factory )
    {
      _factory = factory;
    }

    /// <summary>
    /// Unlike the other methods, this one builds a SpatialTools Point directly instead of going
    /// through the factory.
    /// </summary>
    public IPoint MapPoint( Point cdfPoint )
    {
      return cdfPoint == null
        ? null
        : new RallaRia.CommonDataFramework.Plugins.RCD.SpatialTools.Common.Point( cdfPoint.Longitude, cdfPoint.Latitude );
    }

    public ISpatialPoint MapSpatial( Point cdfPoint )
    {
      return cdfPoint == null ? null : _factory.CreateSpatialPoint( cdfPoint.Longitude, cdfPoint.Latitude );
    }

    public IAPoint MapAPoint( Point cdfPoint )
    {
      return cdfPoint == null ? null : _factory.CreateAPoint( cdfPoint.Longitude, cdfPoint.Latitude );
    }

    public IBPoint MapBPoint( Point cdfPoint )
    {
      return cdfPoint == null ? null : _factory.CreateBPoint( cdfPoint.Longitude, cdfPoint.Latitude );
    }

    /// <summary>
    /// This overload takes raw coordinates, so it has no null case and always calls the factory.
    /// </summary>
    public ISpatialPoint MapSpatial( double longitude, double latitude )
    {
      return _factory.CreateSpatialPoint( longitude, latitude );
    }
  }
}
