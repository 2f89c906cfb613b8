/*
 * Builds the work-state stream for one equipment element within one task region of the log. Rows
 * of the region's spatial layer are read through a defined-type wrapper over the element's spatial
 * column. Each row becomes a single on/off state, stamped with the block's start offset and
 * cumulative elapsed time from the shared StreamFactory. Because DataItems is an iterator, nothing
 * is read until the stream is enumerated, and the spatial layers are processed at that point.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using RallaRia.CommonDataFramework.ObjectModel.Log;
using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD;
using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Log;
using RallaRia.Representation.RepresentationSystem;

namespace RallaRia.CommonDataFramework.Plugins.RCDMapper.ImportMappers.Log
{
    public class StateStreamFactory : StreamFactoryBase
    {
        private readonly ILogStream _logStream;
        private readonly StreamFactory _streamFactory;
        private readonly ILogStreamSpatialProcessor _logStreamSpatialProcessor;

        public StateStreamFactory(ILogStream logStream, StreamFactory streamFactory, ILogStreamSpatialProcessor logStreamSpatialProcessor)
        {
            _logStream = logStream;
            _streamFactory = streamFactory;
            _logStreamSpatialProcessor = logStreamSpatialProcessor;
        }

        public StateStream CreateStateStream(IEquipmentElement equipmentElement, ILogTaskRegion logTaskRegion)
        {
            return new StateStream
            {
                DataItems = MapStateItems(equipmentElement, logTaskRegion)
            };
        }

        private IEnumerable<StateItem> MapStateItems(IEquipmentElement equipmentElement, ILogTaskRegion logTaskRegion)
        {
            if (_logStream != null && _logStream.LogBlocks != null)
            {
                // A null log stream or block list, and an empty block list, all give an empty
                // stream without processing any spatial layer.
                if (_logStream.LogBlocks.Count == 0)
                {
                    yield break;
                }
                _logStreamSpatialProcessor.ProcessSpatialLayers();

                var wrapper = CreateDefinedTypeWrapper(equipmentElement.DTSpatialColumn.Value);
                
                // Single throws if no block, or more than one block, belongs to the requested task
                // region. The index is needed because the StreamFactory time lookups are keyed by
                // block position.
                var logBlock = _logStream.LogBlocks.Single(b => b.ConfigBlock.TaskRegion.ID == logTaskRegion.ID);
                var index = _logStream.LogBlocks.IndexOf(logBlock);
                foreach (var item in MapStateItemsForLogBlock(index, wrapper))
                {
                    yield return item;
                }
            }
        }

        private IEnumerable<StateItem> MapStateItemsForLogBlock(int logBlockIndex, SpatialValueDefinedTypeWrapper wrapper)
        {
            var spatialLayer = _logStream.LogBlocks[logBlockIndex].ConfigBlock.TaskRegion.SpatialLayer;
            if (spatialLayer == null)
            {
                yield break;
            }
            var timeOffset = _streamFactory.GetBeginningTimeForLogBlock(logBlockIndex);
            for (var i = 0; i < spatialLayer.ShapeCount; ++i)
            {
                // Every row carries exactly one work state. timeOffset is the block's beginning
                // time, which is 0 for the first block.
                var state = new StateItem(timeOffset) {WorkStates = new List<bool> {MapStateValue(wrapper.GetValueAt(i))}};
                state.SessionElapsedTime = _streamFactory.GetDeltaTimeAt(logBlockIndex, i);
                yield return state;
            }
        }

        private bool MapStateValue(DefinedTypeValue state)
        {
            // Only the recording-status-on enumeration member counts as working; a null value, a
            // null member or any other member maps to false.
            return state?.EnumerationMember != null && state.EnumerationMember.DomainId == DefinedTypeEnumerationInstanceList.dtiRecordingStatusOn.DomainId;
        }
    }
}
