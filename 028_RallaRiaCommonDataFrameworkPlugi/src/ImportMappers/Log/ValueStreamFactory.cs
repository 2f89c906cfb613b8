/*
 * Builds ValueStream objects for one log task region, with one ValueItem per shape in the spatial
 * layer of each matching log block. DataItems is always a lazy iterator, so nothing runs until a
 * caller enumerates it, and everything runs again on each enumeration. That includes the call to
 * ProcessSpatialLayers on the spatial processor. Each item takes the block's beginning time from
 * the StreamFactory as its offset, and an elapsed time from GetDeltaTimeAt that is chained from
 * the previous row's result. The four stream kinds differ only in the value each item carries: a
 * numeric column value, a defined-type value, a constant or a product.
 */
using System.Collections.Generic;
using System.Linq;
using RallaRia.CommonDataFramework.ObjectModel.Log;
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Log;
using RallaRia.Representation.RepresentationSystem;
using RallaRia.Representation.UnitSystem;

namespace RallaRia.CommonDataFramework.Plugins.RCDMapper.ImportMappers.Log
{
    public class ValueStreamFactory : StreamFactoryBase
    {
        /// <summary>
        /// Source of the log blocks; the mapping methods read blocks from it by index, and a null
        /// stream makes the iterators yield nothing.
        /// </summary>
        private readonly ILogStream _logStream;
        /// <summary>
        /// Supplies each block's beginning time and each row's elapsed time.
        /// </summary>
        private readonly StreamFactory _streamFactory;
        /// <summary>
        /// Its ProcessSpatialLayers is called at the start of an enumeration, before any block's
        /// SpatialLayer or ShapeCount is read.
        /// </summary>
        private readonly ILogStreamSpatialProcessor _logStreamSpatialProcessor;

        /// <summary>
        /// Resolved once per factory instance; every constant-value item is tagged with this unit.
        /// </summary>
        private readonly UnitOfMeasure _countUnit = UnitSystemManager.Instance.UnitOfMeasures["count"];

        public ValueStreamFactory(ILogStream logStream, StreamFactory streamFactory, ILogStreamSpatialProcessor logStreamSpatialProcessor)
        {
            _logStream = logStream;
            _streamFactory = streamFactory;
            _logStreamSpatialProcessor = logStreamSpatialProcessor;
        }

        /// <summary>
        /// Id is narrowed to uint, while each item keeps the full long id as WorkingDataId.
        /// IsDTColumn picks the defined-type mapping from DTSpatialColumn; otherwise the numeric
        /// mapping reads VRSpatialColumn. An exception from the block lookup surfaces when
        /// DataItems is enumerated, not here.
        /// </summary>
        public ValueStream CreateValueStream(IEquipmentElement equipmentElement, long id, ILogTaskRegion logTaskRegion)
        {
            var valueStream = new ValueStream
            {
                Id = (uint) id,
                DataItems = equipmentElement.IsDTColumn ? MapDefinedItems(equipmentElement, id, logTaskRegion) : MapVariableNumberItems(equipmentElement, id, logTaskRegion)
            };

            return valueStream;
        }

        private IEnumerable<ValueItem> MapVariableNumberItems(IEquipmentElement equipmentElement, long id, ILogTaskRegion logTaskRegion)
        {
            if (_logStream != null && _logStream.LogBlocks != null)
            {
                // An empty block list ends the sequence before the spatial processor runs or any
                // wrapper is built.
                if (_logStream.LogBlocks.Count == 0)
                    yield break;

                _logStreamSpatialProcessor.ProcessSpatialLayers();
                var wrapper = CreateVariableNumberWrapper(equipmentElement.VRSpatialColumn.Value);

                // Single throws unless exactly one block belongs to the task region, so a region
                // with no block or with several fails on enumeration. The index is then looked up
                // because the row helper and the StreamFactory address blocks by position.
                var logBlock = _logStream.LogBlocks.Single(b => b.ConfigBlock.TaskRegion.ID == logTaskRegion.ID);
                var logBlockIndex = _logStream.LogBlocks.IndexOf(logBlock);

                foreach (var item in MapVariableNumberItemsForLogBlock(id, logBlockIndex, wrapper))
                {
                    yield return item;
                }
            }
        }

        private IEnumerable<ValueItem> MapVariableNumberItemsForLogBlock(long id, int logBlockIndex, SpatialValueRepresentationNumberWrapper wrapper)
        {
            // A block without a spatial layer contributes no items.
            var layer = _logStream.LogBlocks[logBlockIndex].ConfigBlock.TaskRegion.SpatialLayer;

            if (layer == null)
                yield break;

            var timeOffset = _streamFactory.GetBeginningTimeForLogBlock(logBlockIndex);
            // Example: a layer with ShapeCount 3 yields rows 0, 1 and 2. GetDeltaTimeAt receives 0
            // for row 0, then row 0's result for row 1, then row 1's result for row 2, and all
            // three items share the block's start offset.
            long previousSessionElapsedTime = 0;
            for (var r = 0; r < layer.ShapeCount; r++)
            {
                var sessionElapsedTime = _streamFactory.GetDeltaTimeAt(logBlockIndex, r, previousSessionElapsedTime);

                yield return new ValueItem(timeOffset)
                {
                    WorkingDataId = id,
                    SessionElapsedTime = sessionElapsedTime,
                    VariableNumber = wrapper.GetValueAt(r)
                };
                // Carries this row's time into the next call, so the rows have to be produced in
                // order.
                previousSessionElapsedTime = sessionElapsedTime;
            }
        }

        private IEnumerable<ValueItem> MapDefinedItems(IEquipmentElement equipmentElement, long id, ILogTaskRegion logTaskRegion)
        {
            if (_logStream != null && _logStream.LogBlocks != null)
            {
                if (_logStream.LogBlocks.Count == 0)
                    yield break;

                _logStreamSpatialProcessor.ProcessSpatialLayers();
                var wrapper = CreateDefinedTypeWrapper(equipmentElement.DTSpatialColumn.Value);

                var logBlock = _logStream.LogBlocks.Single(b => b.ConfigBlock.TaskRegion.ID == logTaskRegion.ID);
                var logBlockIndex = _logStream.LogBlocks.IndexOf(logBlock);

                foreach (var item in MapDefinedItemsForLogBlock(id, logBlockIndex, wrapper))
                {
                    yield return item;
                }
            }
        }

        /// <summary>
        /// Works like MapVariableNumberItemsForLogBlock row for row; only the value differs, taken
        /// from the defined-type wrapper into DefinedValue.
        /// </summary>
        private IEnumerable<ValueItem> MapDefinedItemsForLogBlock(long id, int logBlockIndex, SpatialValueDefinedTypeWrapper wrapper)
        {
            var layer = _logStream.LogBlocks[logBlockIndex].ConfigBlock.TaskRegion.SpatialLayer;

            if (layer == null)
                yield break;

            var timeOffset = _streamFactory.GetBeginningTimeForLogBlock(logBlockIndex);
            long previousSessionElapsedTime = 0;
            for (var r = 0; r < layer.ShapeCount; r++)
            {
                var sessionElapsedTime = _streamFactory.GetDeltaTimeAt(logBlockIndex, r, previousSessionElapsedTime);

                yield return new ValueItem(timeOffset)
                {
                    WorkingDataId = id,
                    SessionElapsedTime = sessionElapsedTime,
                    DefinedValue = wrapper.GetValueAt(r)
                };
                previousSessionElapsedTime = sessionElapsedTime;
            }
        }

        /// <summary>
        /// No column is read: value is repeated unchanged on every row, so the stream has one item
        /// per shape in the block's layer.
        /// </summary>
        public ValueStream CreateConstantValueStream(double value, long id, ILogTaskRegion logTaskRegion)
        {
            var valueStream = new ValueStream
            {
                Id = (uint)id,
                DataItems = MapConstantValueItems(value, id, logTaskRegion)
            };

            return valueStream;
        }

        private IEnumerable<ValueItem> MapConstantValueItems(double value, long id, ILogTaskRegion logTaskRegion)
        {
            if (_logStream != null && _logStream.LogBlocks != null)
            {
                if (_logStream.LogBlocks.Count == 0)
                    yield break;

                _logStreamSpatialProcessor.ProcessSpatialLayers();

                var logBlock = _logStream.LogBlocks.Single(b => b.ConfigBlock.TaskRegion.ID == logTaskRegion.ID);
                var logBlockIndex = _logStream.LogBlocks.IndexOf(logBlock);

                foreach (var item in MapConstantValueItemsFromLogBlock(value, id, logBlockIndex))
                {
                    yield return item;
                }
            }
        }

        private IEnumerable<ValueItem> MapConstantValueItemsFromLogBlock(double value, long id, int logBlockIndex)
        {
            var layer = _logStream.LogBlocks[logBlockIndex].ConfigBlock.TaskRegion.SpatialLayer;

            if (layer == null)
                yield break;

            var timeOffset = _streamFactory.GetBeginningTimeForLogBlock(logBlockIndex);
            long previousSessionElapsedTime = 0;
            for (var r = 0; r < layer.ShapeCount; r++)
            {
                var sessionElapsedTime = _streamFactory.GetDeltaTimeAt(logBlockIndex, r, previousSessionElapsedTime);

                // Each row gets a new VariableNumber built from the same representation, count
                // unit and value.
                var item = new ValueItem(timeOffset)
                {
                    SessionElapsedTime = sessionElapsedTime,
                    WorkingDataId = id,
                    VariableNumber = new VariableNumber(RepresentationInstanceList.vrYieldCalibration, _countUnit, value)
                };

                yield return item;
                previousSessionElapsedTime = sessionElapsedTime;
            }
        }

        public ValueStream CreateProductStream(UniqueEntity product, long id, ILogTaskRegion logTaskRegion)
        {
            var valueStream = new ValueStream
            {
                Id = (uint)id,
                DataItems = MapProductItems(product, id, logTaskRegion)
            };

            return valueStream;
        }

        private IEnumerable<ValueItem> MapProductItems(UniqueEntity product, long id, ILogTaskRegion logTaskRegion)
        {
            if (_logStream == null)
                yield break;

            _logStreamSpatialProcessor.ProcessSpatialLayers();

            // Every block of the task region is visited in order and their items are concatenated.
            // A region with no block gives an empty sequence rather than an exception, and each
            // block restarts its elapsed-time chain at 0.
            for (var i = 0; i < _logStream.LogBlocks.Count; i++)
            {
                if (_logStream.LogBlocks[i].ConfigBlock.TaskRegion.ID != logTaskRegion.ID)
                    continue;

                foreach (var item in MapProductItemsFromLogBlock(product, id, i))
                {
                    yield return item;
                }
            }
        }

        private IEnumerable<ValueItem> MapProductItemsFromLogBlock(UniqueEntity product, long id, int logBlockIndex)
        {
            var layer = _logStream.LogBlocks[logBlockIndex].ConfigBlock.TaskRegion.SpatialLayer;

            if (layer == null)
                yield break;

            var timeOffset = _streamFactory.GetBeginningTimeForLogBlock(logBlockIndex);
            long previousSessionElapsedTime = 0;
            for (var r = 0; r < layer.ShapeCount; r++)
            {
                var sessionElapsedTime = _streamFactory.GetDeltaTimeAt(logBlockIndex, r, previousSessionElapsedTime);

                // Every row references the same product object.
                yield return new ValueItem(timeOffset)
                {
                    WorkingDataId = id,
                    SessionElapsedTime = sessionElapsedTime,
                    Product = product
                };
                previousSessionElapsedTime = sessionElapsedTime;
            }
        }
    }
}
