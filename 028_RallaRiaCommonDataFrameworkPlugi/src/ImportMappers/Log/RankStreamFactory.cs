/*
 * Builds a rank stream whose data items are produced lazily from the spatial layers of a log
 * stream's blocks, one item per shape in each block. Creating the stream does no work. Enumerating
 * DataItems first asks the spatial processor to process its layers, then walks every log block in
 * order and pairs each shape index with that block's start time from the stream factory. The
 * stream's Clear delegate hands cleanup back to the same processor, so the processor, log stream
 * and stream factory are shared across creation, enumeration and clearing.
 */
using System.Collections.Generic;
using System.Linq;
using RallaRia.CommonDataFramework.ObjectModel.Log;
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Log;
using RallaRia.Representation.RepresentationSystem;


namespace RallaRia.CommonDataFramework.Plugins.RCDMapper.ImportMappers.Log
{
    public class RankStreamFactory : StreamFactoryBase
    {
        private readonly ILogStream _logStream;

        private readonly StreamFactory _streamFactory;

        private readonly ILogStreamSpatialProcessor _logStreamSpatialProcessor;

        public RankStreamFactory(ILogStream logStream, StreamFactory streamFactory, ILogStreamSpatialProcessor logStreamSpatialProcessor)
        {
            _streamFactory = streamFactory;
            _logStreamSpatialProcessor = logStreamSpatialProcessor;
            _logStream = logStream;
        }

        public RankStream CreateRankStream(Rank rank)
        {
            // Assigning the iterator defers all spatial work until a consumer enumerates
            // DataItems, and each new enumeration reruns the iterator, including the
            // ProcessSpatialLayers call.
            return new RankStream
            {
                Id = (uint)rank.Id,
                DataItems = MapRankDataItems(),
                Clear = () => _logStreamSpatialProcessor.ReleaseSpatialLayers(),
            };
        }

        private IEnumerable<RankItem> MapRankDataItems()
        {
            // A missing log stream yields an empty sequence instead of failing.
            if (_logStream == null)
            {
                yield break;
            }

            _logStreamSpatialProcessor.ProcessSpatialLayers();

            // If no block has a spatial layer, the whole stream is empty; otherwise blocks without
            // one are still skipped one by one further down.
            var logBlockWithGeneralSpatialShapeLayer = _logStream.LogBlocks
                .FirstOrDefault(x => x.ConfigBlock.TaskRegion.SpatialLayer != null);

            if (logBlockWithGeneralSpatialShapeLayer == null)
            {
                yield break;
            }

            for (var logBlockIndex = 0; logBlockIndex < _logStream.LogBlocks.Count; logBlockIndex++)
            {
                foreach (var rankItem in MapRankItemsForLogBlock(logBlockIndex))
                {
                    yield return rankItem;
                }
            }
        }

        private IEnumerable<RankItem> MapRankItemsForLogBlock(int logBlockIndex)
        {
            var spatialLayer = _logStream.LogBlocks[logBlockIndex].ConfigBlock.TaskRegion.SpatialLayer;

            if (spatialLayer == null)
            {
                yield break;
            }

            // Every item from one block shares this block start time, while the elapsed time for
            // each shape is read separately below.
            var timeOffset = _streamFactory.GetBeginningTimeForLogBlock(logBlockIndex);

            var elevationWrapper = CreateVariableNumberWrapper(spatialLayer.Elevation);
            var deltaDistanceWrapper = CreateVariableNumberWrapper(spatialLayer.DeltaDistance);
            var headingWrapper = CreateVariableNumberWrapper(spatialLayer.Heading);
            var signalTypeWrapper = CreateDefinedTypeWrapper(spatialLayer.SignalType);
            var latitudeWrapper = CreateVariableNumberWrapper(spatialLayer.Latitude);
            var longitudeWrapper = CreateVariableNumberWrapper(spatialLayer.Longitude);

            // Index i reads the i-th value from each wrapper, so a block with ShapeCount 3 yields
            // items for indices 0, 1 and 2.
            for (var spatialLayerIndex = 0; spatialLayerIndex < spatialLayer.ShapeCount; spatialLayerIndex++)
            {
                var rankItem = new RankItem(timeOffset)
                {
                    Center = new Point
                    {
                        Longitude = GetValue(longitudeWrapper.GetValueAt(spatialLayerIndex)),
                        Latitude = GetValue(latitudeWrapper.GetValueAt(spatialLayerIndex)),
                    },
                    Elevation = elevationWrapper.GetValueAt(spatialLayerIndex),
                    Distance = deltaDistanceWrapper.GetValueAt(spatialLayerIndex),
                    SessionElapsedTime = _streamFactory.GetDeltaTimeAt(logBlockIndex, spatialLayerIndex, 0L),
                    ImplementHeading = headingWrapper.GetValueAt(spatialLayerIndex),
                    SignalType = signalTypeWrapper.GetValueAt(spatialLayerIndex),
                };

                yield return rankItem;
            }
        }

        /// <summary>
        /// A missing coordinate becomes 0 rather than null, so a shape with no latitude value still
        /// gets a point at latitude 0.
        /// </summary>
        private double GetValue(VariableNumber variableNumber)
        {
            return variableNumber?.SourceValue ?? 0;
        }
    }
}
