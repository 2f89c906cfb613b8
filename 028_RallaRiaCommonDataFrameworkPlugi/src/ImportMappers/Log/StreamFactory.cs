/*
 * Serves as the entry point for building log streams: it creates the rank, location, state and
 * value factories and hands itself to each, so they share its timing. Row times come from each
 * block's spatial DeltaTime column, summed into running totals held per block and row. The cache
 * is built on the first time lookup, after the spatial layers are processed, and ClearCache drops
 * it so the next lookup rebuilds it.
 */
using System;
using System.Linq;
using RallaRia.CommonDataFramework.ObjectModel.Log;
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Log;
using RallaRia.CommonDataFramework.Plugins.RCDMapper.Extensions;

namespace RallaRia.CommonDataFramework.Plugins.RCDMapper.ImportMappers.Log
{
    public class StreamFactory : StreamFactoryBase, IStreamFactory
    {
        private readonly ILogStream _logStream;
        private DateTime? _logStreamStartTime;
        private readonly ILogStreamSpatialProcessor _logStreamSpatialProcessor;
        private readonly ValueStreamFactory _valueStreamFactory;
        private readonly StateStreamFactory _stateStreamFactory;
        private readonly LocationStreamFactory _locationStreamFactory;
        private readonly RankStreamFactory _rankStreamFactory;
        /// <summary>
        /// Running elapsed time per block and row. A value of 0 marks an entry not yet computed,
        /// and a block without a spatial layer has a null array.
        /// </summary>
        private long[][] _deltaTimeCache;
        private SpatialValueNumberWrapper[] _deltaTimeWrappers;
        public StreamFactory(ILogStream logStream, ILogStreamSpatialProcessor logStreamSpatialProcessor)
        {
            _logStream = logStream;
            _logStreamSpatialProcessor = logStreamSpatialProcessor;
            _rankStreamFactory = new RankStreamFactory(logStream, this, logStreamSpatialProcessor);
            _locationStreamFactory = new LocationStreamFactory(logStream, this, logStreamSpatialProcessor);
            _stateStreamFactory = new StateStreamFactory(logStream, this, logStreamSpatialProcessor);
            _valueStreamFactory = new ValueStreamFactory(logStream, this, logStreamSpatialProcessor);
        }

        /// <summary>
        /// Adds a row's own delta to the total of the row before, recursing back to row 0, which is
        /// never computed and stays 0. Example: deltas 0, 5, 3 at rows 0 to 2 give totals 0, 5, 8.
        /// A non-zero previousvalue stands in for the prior row's total.
        /// </summary>
        public long GetDeltaTimeAt(int logBlockIndex, int spatialRowIndex, long previousvalue = 0)
        {
            EnsureInitialized();
            // A block without a spatial layer, or with no rows, reports 0 for every row.
            if (_deltaTimeCache[logBlockIndex] == null || _deltaTimeCache[logBlockIndex].Length == 0)
            {
                return 0;
            }
            if (_deltaTimeCache[logBlockIndex][spatialRowIndex] == 0)
            {
                // The check is repeated under the lock in case another thread filled the entry
                // first. The recursive call re-enters the same lock on this thread, which Monitor
                // allows. A row whose true total is 0 is recomputed on each call.
                lock (_deltaTimeCache)
                {
                    if (_deltaTimeCache[logBlockIndex][spatialRowIndex] == 0 && spatialRowIndex > 0)
                    {
                        _deltaTimeCache[logBlockIndex][spatialRowIndex] = (long) _deltaTimeWrappers[logBlockIndex].GetValueAt(spatialRowIndex);
                        if (previousvalue != 0)
                        {
                            _deltaTimeCache[logBlockIndex][spatialRowIndex] += previousvalue;
                        }
                        else
                        {
                            _deltaTimeCache[logBlockIndex][spatialRowIndex] += GetDeltaTimeAt(logBlockIndex, spatialRowIndex - 1);
                        }
                    }
                }
            }
            return _deltaTimeCache[logBlockIndex][spatialRowIndex];
        }

        /// <summary>
        /// The first block always starts at 0. A later block's offset is the raw DeltaTime of its
        /// first row, not a running total.
        /// </summary>
        public long GetBeginningTimeForLogBlock(int logBlockIndex)
        {
            EnsureInitialized();
            long timeOffset = 0;
            if (logBlockIndex != 0)
            {
                timeOffset = (long)_deltaTimeWrappers[logBlockIndex].GetValueAt(0);
            }
            return timeOffset;
        }

        public RankStream CreateRankStream(Rank rank)
        {
            return _rankStreamFactory.CreateRankStream(rank);
        }

        public LocationStream CreateLocationStream(GPS gps)
        {
            return _locationStreamFactory.CreateLocationStream();
        }

        public ValueStream CreateCalibrationStream(double calibration, long id, ILogTaskRegion logTaskRegion)
        {
            return _valueStreamFactory.CreateConstantValueStream(calibration, id, logTaskRegion);
        }

        public ValueStream CreateProductStream(UniqueEntity product, long id, ILogTaskRegion logTaskRegion)
        {
            return _valueStreamFactory.CreateProductStream(product, id, logTaskRegion);
        }

        public ValueStream CreateValueStream(IEquipmentElement equipmentElement, long id, ILogTaskRegion logTaskRegion)
        {
            return _valueStreamFactory.CreateValueStream(equipmentElement, id, logTaskRegion);
        }

        /// <summary>
        /// The section id is set after creation; the state items are only produced when DataItems
        /// is enumerated.
        /// </summary>
        public StateStream CreateStateStream(IEquipmentElement equipmentElement, uint sectionId, ILogTaskRegion logTaskRegion)
        {
            var stateStream = _stateStreamFactory.CreateStateStream(equipmentElement, logTaskRegion);
            stateStream.Id = sectionId;
            return stateStream;
        }

        public DateTime GetStreamStartTime()
        {
            // The earliest UTC start among blocks with a spatial layer is cached. If there are
            // none, MinValue is returned and nothing is cached.
            if (_logStreamStartTime == null)
            {
                var logBlocks = _logStream.LogBlocks.Where(b => b.ConfigBlock.TaskRegion.SpatialLayer != null).ToList();
                if (logBlocks.IsNullOrEmpty())
                {
                    return DateTime.MinValue;
                }
                _logStreamStartTime = logBlocks.Min(b => b.ConfigBlock.TaskRegion.SpatialLayer.UtcStartTime);
            }
            return _logStreamStartTime.Value;
        }

        private void EnsureInitialized()
        {
            // Setup runs once until ClearCache is called. The spatial layers must be processed
            // before ShapeCount and DeltaTime are read.
            if (_deltaTimeCache != null || _deltaTimeWrappers != null)
            {
                return;
            }
            _logStreamSpatialProcessor.ProcessSpatialLayers();
            var blockCount = _logStream.LogBlocks.Count;
            _deltaTimeCache = new long[blockCount][];
            _deltaTimeWrappers = new SpatialValueNumberWrapper[blockCount];
            for (var i = 0; i < blockCount; ++i)
            {
                var spatialLayer = _logStream.LogBlocks[i].ConfigBlock.TaskRegion.SpatialLayer;
                if (spatialLayer != null)
                {
                    _deltaTimeCache[i] = new long[spatialLayer.ShapeCount];
                    _deltaTimeWrappers[i] = CreateNumberWrapper(spatialLayer.DeltaTime);
                }
            }
        }

        public void ClearCache()
        {
            _deltaTimeCache = null;
            _deltaTimeWrappers = null;
        }

    }
}
