/*
 * Builds one global stream from AB lines, circle tracks and curved tracked lines. Each list is
 * handed to its own mapper, and the result is stored on the matching property of the stream. Map
 * returns null when all three inputs are null or empty. Otherwise it creates a single stream from
 * the factory and fills every property whose input list is not null.
 */
using System.Collections.Generic;
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Spatial;
using RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.Factories;
using RallaRia.CommonDataFramework.Plugins.RCDMapper.Extensions;
using RallaRia.CommonDataFramework.Plugins.RCDMapper.ExportMappers.Factories;
using RallaRia.CommonDataFramework.Plugins.RCDMapper.ExportMappers.Spatial.Guidance;

namespace RallaRia.CommonDataFramework.Plugins.RCDMapper.ExportMappers.Spatial
{
  public class GlobalStreamMapper : IGlobalStreamMapper
  {
    private readonly IABLineMapper _abLineMapper;
    private readonly ICircleTrackMapper _circleTrackMapper;
    private readonly IRcdModelFactory _factory;
    private readonly ICurvedTrackedLineMapper _curvedTrackedLineMapper;

    /// <summary>
    /// The AB line and circle track mappers come from mapperFactory, while the curved tracked line
    /// mapper is constructed directly from both factories.
    /// </summary>
    public GlobalStreamMapper(
      IRcdModelFactory  factory,
      IMapperFactory mapperFactory )
      : this(
        factory,
        mapperFactory.CreateABLineMapper( factory ),
        mapperFactory.CreateCircleTrackMapper( factory ),
        new CurvedTrackedLineMapper( factory, mapperFactory ) )
    {
    }

    public GlobalStreamMapper(
      IRcdModelFactory        factory,
      IABLineMapper           abLineMapper,
      ICircleTrackMapper      circleTrackMapper,
      ICurvedTrackedLineMapper curvedTrackedLineMapper )
    {
      _factory               = factory;
      _abLineMapper          = abLineMapper;
      _circleTrackMapper     = circleTrackMapper;
      _curvedTrackedLineMapper = curvedTrackedLineMapper;
    }

    public IGlobalStream Map(
      IList<ABLine>        abLines,
      IList<CircleTrack>   circleTracks,
      IList<CurvedTrackedLine> curvedTrackedLines )
    {
      // Null and empty are treated alike here. For example, an empty abLines with null
      // circleTracks and null curvedTrackedLines returns null, so the caller exports nothing.
      if ( abLines.IsNullOrEmpty() && circleTracks.IsNullOrEmpty() && curvedTrackedLines.IsNullOrEmpty() )
        return null;
      var ret = _factory.CreateGlobalStream();
      MapABLines( abLines, ret );
      MapCircleTracks( circleTracks, ret );
      MapCurvedTrackedLines( curvedTrackedLines, ret );
      return ret;
    }

    private void MapCurvedTrackedLines(
      IList<CurvedTrackedLine>        curvedTrackedLines,
      IGlobalStream globalStream )
    {
      // This check is looser than the guard in Map: an empty but non-null list still reaches its
      // mapper whenever another list has items, and its result is assigned. A null list leaves the
      // property as the factory created it.
      if ( curvedTrackedLines != null )
        globalStream.CurvedTrackLines = _curvedTrackedLineMapper.Map( curvedTrackedLines );
    }

    private void MapCircleTracks( IList<CircleTrack>   circleTracks, IGlobalStream globalStream )
    {
      if ( circleTracks != null )
        globalStream.CircleTracks = _circleTrackMapper.Map( circleTracks );
    }

    private void MapABLines( IList<ABLine>        abLines, IGlobalStream globalStream )
    {
      if ( abLines != null )
        globalStream.ABLines = _abLineMapper.Map( abLines );
    }
  }
}
