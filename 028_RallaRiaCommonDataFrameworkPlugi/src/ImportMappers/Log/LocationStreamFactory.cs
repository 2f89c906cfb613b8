/*
 * Turns the spatial layers of a log stream into a lazily produced sequence of location items, one
 * per shape in each log block that has a spatial layer. Timing comes from the shared
 * StreamFactory, per-shape values from wrappers that the base class builds over the layer's
 * columns, and the differential type from a signal-type converter. Spatial layers are processed
 * through the spatial processor only when the sequence is first enumerated.
 */
using System;
using System.Collections.Generic;
using RallaRia.CommonDataFramework.ObjectModel.Log;
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Log;
using RallaRia.CommonDataFramework.Plugins.RCD.SpatialTools.Interfaces;
using RallaRia.CommonDataFramework.Plugins.RCDMapper.Converters;
using RallaRia.Representation.RepresentationSystem;

namespace RallaRia.CommonDataFramework.Plugins.RCDMapper.ImportMappers.Log
{
  public class LocationStreamFactory : StreamFactoryBase
  {
    private readonly ILogStream _logStream;
    private readonly StreamFactory _streamFactory;
    private readonly ILogStreamSpatialProcessor _logStreamSpatialProcessor;

    public LocationStreamFactory(ILogStream logStream, StreamFactory streamFactory, ILogStreamSpatialProcessor logStreamSpatialProcessor)
    {
      _logStream = logStream;
      _streamFactory = streamFactory;
      _logStreamSpatialProcessor = logStreamSpatialProcessor;
    }

    /// <summary>
    /// DataItems is an iterator, so no work happens here, and each enumeration walks the log stream
    /// again.
    /// </summary>
    public LocationStream CreateLocationStream()
    {
      return new LocationStream {
        DataItems = MapLocationItems()
      };
    }

    /// <summary>
    /// A null log stream yields an empty sequence. ProcessSpatialLayers runs before any block is
    /// read, and LogStreamSpatialProcessor does that work only once until released. Blocks are
    /// visited in index order, so items come out in log order.
    /// </summary>
    private IEnumerable<LocationItem> MapLocationItems()
    {
      if (_logStream == null)
      {
        yield break;
      }
      _logStreamSpatialProcessor.ProcessSpatialLayers();
      for (int i = 0; i < _logStream.LogBlocks.Count; i++)
      {
        foreach (var location in MapLocationItemsForLogBlock(i))
        {
          yield return location;
        }
      }
    }

    private IEnumerable<LocationItem> MapLocationItemsForLogBlock(int logBlockIndex)
    {
      var spatialLayer = _logStream.LogBlocks[logBlockIndex].ConfigBlock.TaskRegion.SpatialLayer;
      if (spatialLayer == null)
      {
        yield break;
      }

      // The block's start time is given to every item of the block as its time offset, while
      // SessionElapsedTime is looked up per shape index.
      var timeOffset = _streamFactory.GetBeginningTimeForLogBlock(logBlockIndex);

      var signalTypeWrapper = CreateDefinedTypeWrapper(spatialLayer.SignalType);
      var deltaDistanceWrapper = CreateVariableNumberWrapper(spatialLayer.DeltaDistance);
      var headingWrapper = CreateVariableNumberWrapper(spatialLayer.Heading);
      var elevationWrapper = CreateVariableNumberWrapper(spatialLayer.Elevation);
      var verticalAccuracyWrapper = CreateVariableNumberWrapper(spatialLayer.GPSVerticalAccuracy);
      var latitudeWrapper = CreateVariableNumberWrapper(spatialLayer.Latitude);
      var longitudeWrapper = CreateVariableNumberWrapper(spatialLayer.Longitude);

      // Shape index i is passed to every wrapper, so the values in all columns are matched by
      // shape position.
      for(int i = 0; i < spatialLayer.ShapeCount; i++)
      {
        var location = new LocationItem(timeOffset)
        {
          SessionElapsedTime = _streamFactory.GetDeltaTimeAt(logBlockIndex, i, 0),
          Distance = deltaDistanceWrapper.GetValueAt(i),
          DifferentialType = GetDifferentialType(signalTypeWrapper.GetValueAt(i)),
          Location = new SpatialLocation
          {
            Heading = headingWrapper.GetValueAt(i),
            Elevation = elevationWrapper.GetValueAt(i),
            VerticalAccuracy = verticalAccuracyWrapper.GetValueAt(i),
            Point = new Point
            {
              Latitude = GetValue(latitudeWrapper.GetValueAt(i)),
              Longitude = GetValue(longitudeWrapper.GetValueAt(i))
            }
          }
        };
        yield return location;
      }
    }
    
    /// <summary>
    /// A missing latitude or longitude becomes 0, because a null VariableNumber has no source
    /// value.
    /// </summary>
    private double GetValue(VariableNumber variableNumber)
    {
      return variableNumber?.SourceValue ?? 0;
    }

    /// <summary>
    /// No signal value gives DifferentialType.None; otherwise SignalTypeConverter maps the
    /// enumeration member.
    /// </summary>
    private DifferentialType GetDifferentialType(DefinedTypeValue value)
    {
      if (value == null)
      {
        return DifferentialType.None;
      }
      return SignalTypeConverter.Convert(value.EnumerationMember);
    }
  }
}
