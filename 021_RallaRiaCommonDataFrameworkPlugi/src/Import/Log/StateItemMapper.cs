/*
 * Produces StateItems for one consolidated working state from protobuf time-space chunks, lazily
 * and chunk by chunk. Map deserializes each chunk's streams blob, MapStateitemsForBlob picks every
 * work-state stream whose id equals the working state's id, and MapStateItemsForStatusStream turns
 * its time deltas and states into items timed from the chunk's offset from session start. The
 * hasPreviousChunk flag lets only the first chunk emit its start state.
 */
using System.Collections.Generic;
using System.Linq;
using RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Models.Protobuf.session;
using RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Models.Protobuf.timespacechunks;
using RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Serializers;
using RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Serializers.Converters;
using RallaRia.CommonDataFramework.ObjectModel.Log;
using RallaRia.CommonDataFramework.ObjectModel.References;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.Import.Log
{
    public class StateItemMapper : IStateItemMapper
    {
        public IEnumerable<StateItem> Map(ConsolidatedWorkingState workingState, IEnumerable<ProtoTimeSpaceChunk> timeSpaceChunks)
        {
            var hasPreviousChunk = false;

            foreach (var currentChunk in timeSpaceChunks)
            {
                // A chunk without a blob ends the whole sequence, so later chunks are not read
                // even if they carry data.
                if (currentChunk.streams_blob == null)
                {
                    break;
                }
            
                var blob = ProtobufSerializer.Deserialize<ProtoStreamsBlob>(currentChunk.streams_blob);
                foreach (var stateItem in MapStateitemsForBlob(workingState, blob, currentChunk, hasPreviousChunk))
                {
                    yield return stateItem;
                }

                hasPreviousChunk = true;
            }
        }

        private static IEnumerable<StateItem> MapStateitemsForBlob(ConsolidatedWorkingState workingState, ProtoStreamsBlob streamsBlob, ProtoTimeSpaceChunk currentChunk, bool hasPreviousChunk)
        {
            // More than one stream in a blob can match; each adds its items in blob order.
            for (int i = 0; i < streamsBlob.stream_id.Count; i++)
            {
                if (streamsBlob.stream_id[i] == workingState.Id && streamsBlob.stream_type[i] == E_STREAM_TYPE.ES_WORKSTATE_STREAM)
                {
                    var statusStream = ProtobufSerializer.Deserialize<StatusStream>(streamsBlob.data_byte_array[i]);

                    foreach (var stateItem in MapStateItemsForStatusStream(statusStream, currentChunk, hasPreviousChunk))
                    {
                        yield return stateItem;
                    }
                }
            }
        }

        private static IEnumerable<StateItem> MapStateItemsForStatusStream(StatusStream statusStream, ProtoTimeSpaceChunk currentChunk, bool hasPreviousChunk)
        {
            var cumulativeTime = currentChunk.delta_time_from_session_start.GetValueOrDefault();
            var isFirstDeltaAdded = false;

            // The start state is emitted only for the first chunk. With a negative first delta it
            // is moved back by that delta, and the loop does not apply it again.
            if (!hasPreviousChunk && statusStream.start_workstate != null)
            {
                if (statusStream.time_delta_ms.Count > 0 && statusStream.time_delta_ms[0] < 0)
                {
                    cumulativeTime += statusStream.time_delta_ms[0];
                    isFirstDeltaAdded = true;
                }

                yield return CreateStateItem(cumulativeTime, statusStream.start_workstate);
            }

            // workstate is read at the same index as time_delta_ms, so it needs at least as many
            // entries. With chunk time 5000 and deltas [-100, 300], the start state and the first
            // state both fall at 4900 and the second at 5200.
            for (int i = 0; i < statusStream.time_delta_ms.Count; i++)
            {
                if (!isFirstDeltaAdded || i > 0)
                {
                    cumulativeTime += statusStream.time_delta_ms[i];
                }

                yield return CreateStateItem(cumulativeTime, statusStream.workstate[i]);
            }
        }

        /// <summary>
        /// A missing time becomes 0. Each entry of the proto status becomes one flag, true only for
        /// WS_ON, so [WS_ON, any other value] gives [true, false].
        /// </summary>
        private static StateItem CreateStateItem(long? cumulativeTime, ProtoWorkStateStatus protoWorkStateStatus)
        {
            var item = new StateItem(0) ;

			item.SessionElapsedTime = (int)cumulativeTime.GetValueOrDefault();
			item.WorkStates = protoWorkStateStatus.state.Select(s => s == EWorkState.WS_ON).ToList();
            return item;
        }
    }
}
