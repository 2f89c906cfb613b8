/*
 * Wraps a log stream so its spatial layers are loaded on demand, and hands out rank, location,
 * value and state streams built by a stream factory that is created lazily. A streams cache keeps
 * the results: rank and location streams are built once per key. Value, constant, product and
 * state requests append newly built items onto any stream already cached for the same key and
 * operation. Processing and releasing spatial layers are guarded by a lock plus a flag, and
 * releasing also empties the factory's cache and the streams cache.
 */
using System.Collections;
using System.Linq;
using RallaRia.CommonDataFramework.ObjectModel;
using RallaRia.CommonDataFramework.ObjectModel.Log;
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Log;
using RallaRia.CommonDataFramework.Plugins.RCDMapper.Converters;
using RallaRia.Representation.RepresentationSystem;

namespace RallaRia.CommonDataFramework.Plugins.RCDMapper.ImportMappers.Log
{
  public class LogStreamSpatialProcessor : ILogStreamSpatialProcessor
  {
    public EquipmentDynamicsSettings EquipmentDynamicsSettings { get; private set; }

    private readonly ILogStream _logStream;
    private readonly IStreamsCache _streamsCache;
    private readonly object _threadlock = new object();
    private bool _hasProcessedSpatialLayers;
    private IStreamFactory _streamFactory;
    private Hashtable _shapeCounts;

    public ILogStream LogStream
    {
      get { return _logStream; }
    }

    /// <summary>
    /// Created on first use through the virtual CreateStreamFactory, so a subclass can supply
    /// another factory; ReleaseSpatialLayers relies on a null field meaning no factory was ever
    /// built.
    /// </summary>
    private IStreamFactory StreamFactory
    {
      get { return _streamFactory ?? (_streamFactory = CreateStreamFactory()); }
    }

    public void Prepare()
    {
      _streamsCache.Clear();
    }

    public LogStreamSpatialProcessor(ILogStream logStream, EquipmentDynamicsSettings equipmentDynamicsSettings)
    {
      _logStream = logStream;
      EquipmentDynamicsSettings = equipmentDynamicsSettings;
      _streamsCache = new StreamsCache();
      _shapeCounts = new Hashtable();
    }

    public virtual IStreamFactory CreateStreamFactory()
    {
      return new StreamFactory(_logStream, this);
    }

    /// <summary>
    /// Double-checked: the first test skips the lock once processing has happened, and the second
    /// stops a thread that waited on the lock from processing again. The flag is set only after the
    /// log stream call returns, so if that call throws, a later call tries again.
    /// </summary>
    public void ProcessSpatialLayers()
    {
      if(_hasProcessedSpatialLayers)
      {
        return;
      }
      lock (_threadlock)
      {
        if(_hasProcessedSpatialLayers)
        {
          return;
        }
        _logStream.ProcessSpatialLayers();
        _hasProcessedSpatialLayers = true;
      }
    }

    /// <summary>
    /// Same pattern in reverse. Clearing both caches after the release drops streams built from the
    /// released layers, and resetting the flag lets ProcessSpatialLayers load the layers again.
    /// </summary>
    public void ReleaseSpatialLayers()
    {
      if(!_hasProcessedSpatialLayers)
      {
        return;
      }
      lock (_threadlock)
      {
        if(!_hasProcessedSpatialLayers)
        {
          return;
        }
        _logStream.ReleaseSpatialLayers();
        _hasProcessedSpatialLayers = false;
        // If there is a stream factory, there is spatial data and we want to release it.
        _streamFactory?.ClearCache();
        _streamsCache.Clear();
      }
    }

    /// <summary>
    /// Checks the cache first and builds through the factory only on a miss, so repeated calls with
    /// the same rank return the same stream object.
    /// </summary>
    public RankStream GetRankStream(Rank rank)
    {
      RankStream rankStream = _streamsCache.GetRankStream(rank);
      if(rankStream == null)
      {
        rankStream = StreamFactory.CreateRankStream(rank);
        _streamsCache.AddRankStream(rank, rankStream);
      }
      return rankStream;
    }

    public LocationStream GetLocationStream(GPS gps)
    {
      LocationStream gpsStream = _streamsCache.GetLocationStream(gps);
      if (gpsStream == null)
      {
        gpsStream = StreamFactory.CreateLocationStream(gps);
        _streamsCache.AddLocationStream(gps, gpsStream);
      }
      return gpsStream;
    }

    /// <summary>
    /// A new stream is built from this task region on every call. On the first call for an element,
    /// meter and operation, that stream is cached and returned; on later calls only its items are
    /// appended to the cached stream, which is returned instead. For example, two task regions of
    /// one operation give one stream holding the first region's items followed by the second's.
    /// </summary>
    public ValueStream GetValueStream(IEquipmentElement equipmentElement, int meterId, long workingDataId, ILogTaskRegion logTaskRegion, ILogOperation logOperation)
    {
      var valueStream = StreamFactory.CreateValueStream(equipmentElement, workingDataId, logTaskRegion);

      var stream = _streamsCache.GetValueStream(equipmentElement, meterId, logOperation);
      if (stream == null)
      {
        _streamsCache.AddValueStream(equipmentElement, meterId, logOperation, valueStream);
        stream = valueStream;
      }
      else
      {
        // The combined sequence replaces DataItems on the cached object, so callers already
        // holding that stream see the appended items.
        stream.DataItems = stream.DataItems.Concat(valueStream.DataItems).AsSinglePassEnumerable();
      }
      return stream;
    }

    public ValueStream GetConstantValueStream(double value, long workingDataId, ILogTaskRegion logTaskRegion, ILogOperation logOperation)
    {
      var valueStream = StreamFactory.CreateCalibrationStream(value, workingDataId, logTaskRegion);
      // Cached by working data ID and operation only, so the constant value is not part of the
      // key.
      var stream = _streamsCache.GetConstantValueStream(workingDataId, logOperation);
      if(stream == null)
      {
        _streamsCache.AddConstantValueStream(workingDataId, logOperation, valueStream);
        stream = valueStream;
      }
      else
      {
        stream.DataItems = stream.DataItems.Concat(valueStream.DataItems).AsSinglePassEnumerable();
      }
      return stream;
    }

    public ValueStream GetValueStream(UniqueEntity product, long workingDataId, ILogTaskRegion logTaskRegion, ILogOperation logOperation)
    {
      var valueStream = StreamFactory.CreateProductStream(product, workingDataId, logTaskRegion);
      // The product is not part of the cache key, so requests with the same working data ID and
      // operation share one stream.
      var stream = _streamsCache.GetProductValueStream(workingDataId, logOperation);
      if (stream == null)
      {
        _streamsCache.AddProductValueStream(workingDataId, logOperation, valueStream);
        stream = valueStream;
      }
      else
      {
        stream.DataItems = stream.DataItems.Concat(valueStream.DataItems).AsSinglePassEnumerable();
      }
      return stream;
    }

    public StateStream GetStateStream(IEquipmentElement equipmentElement, uint sectionId, ILogTaskRegion logTaskRegion, ILogOperation logOperation)
    {
      var singleStateStream = StreamFactory.CreateStateStream(equipmentElement, sectionId, logTaskRegion);
      var stateStream = _streamsCache.GetStateStream(equipmentElement, sectionId, logOperation);
      if (stateStream == null)
      {
        _streamsCache.AddStateStream(equipmentElement, sectionId, logOperation, singleStateStream);
        stateStream = singleStateStream;
      }
      else
      {
        stateStream.DataItems = stateStream.DataItems.Concat(singleStateStream.DataItems).AsSinglePassEnumerable();
      }
      return stateStream;
    }

    /// <summary>
    /// Sums the shape counts of the task regions that come before the given one, matched by ID, in
    /// log block order. For example, blocks with 3, 5 and 2 shapes give 8 for the third region. A
    /// region with no spatial layer adds 0, and an ID that is never found returns the total for all
    /// blocks.
    /// </summary>
    public int GetNumberOfPrecedingRows(ILogTaskRegion logTaskRegion)
    {
      var numRows = 0;
      foreach(var item in _logStream.LogBlocks.Select(x => x.ConfigBlock.TaskRegion))
      {
        if(item.ID == logTaskRegion.ID)
        {
          return numRows;
        }
        numRows += item.SpatialLayer == null ? 0 : (int)item.SpatialLayer.ShapeCount;
      }

      return numRows;
    }
  }
}
