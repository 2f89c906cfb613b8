using System;
using System.Collections.Generic;
using System.Linq;
using RallaRia.CommonDataFramework.ObjectModel.Utilities.Raw;
using RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.Raw.Models;
using RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Models.Protobuf.session;
using RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Models.Protobuf.timespacechunks;
using RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Serializers;
using ProtoBuf;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.Raw.Factories
{
    /// <summary>
    /// Builds one work-state stream per consolidated working state of every working function, timed
    /// the same way as the position streams.
    /// </summary>
    public class StatusStreamFactory : IStatusStreamFactory
    {
        #region Implementation of IStatusStreamFactory

        /// <summary>
        /// Gets the status stream details.
        /// </summary>
        /// <param name="logFile">The log file.</param>
        /// <param name="statusStreamItem">The status stream item.</param>
        /// <returns></returns>
        public object GetStatusStreamDetails(ProtobufMappers.CardModel.ILogFile logFile, CardModelItem statusStreamItem)
        {
            // Ids from all working functions are flattened into one sequence. If two functions
            // share an id, the same samples are read into two streams.
            var consolidatedWorkStates = logFile.SessionContext.GetWorkingFunctions().SelectMany(x => x.consolidated_working_states);
            var statusStreams = new List<StreamItem<StatusSample>>();

            foreach (ProtoConsolidatedWorkingState consolidatedWorkState in consolidatedWorkStates)
            {
                statusStreams.Add(new StreamItem<StatusSample>
                {
                    Name = consolidatedWorkState.consolidated_working_state_id.ToString(),
                    Samples = GetConsolidatedWorkingStateDetails(logFile, consolidatedWorkState.consolidated_working_state_id.ToString()) as List<StatusSample>
                });
            }

            return statusStreams;
        }

        /// <summary>
        /// Gets the consolidated working state details.
        /// </summary>
        /// <param name="logFile">The log file.</param>
        /// <param name="streamId">The consolidatedWorkStateId.</param>
        /// <returns></returns>
        public object GetConsolidatedWorkingStateDetails(ProtobufMappers.CardModel.ILogFile logFile, string streamId)
        {
            // The id must parse as a uint, or Convert.ToUInt32 throws. Samples from all chunks are
            // appended in file order.
            var samples = new List<StatusSample>();
            // Only the first matching stream in the log yields a start sample; start values of
            // later chunks are not emitted.
            StatusSample previousSample = null;

            foreach (ProtoTimeSpaceChunk chunk in logFile.TimeSpaceChunks)
            {
                var streamBlob = ProtobufSerializer.Deserialize<ProtoStreamsBlob>(chunk.streams_blob);

                foreach (var sample in CreateSamplesForStreamsBlob(Convert.ToUInt32(streamId), previousSample, streamBlob, chunk))
                {
                    samples.Add(sample);
                    previousSample = sample;
                }
            }

            return samples;
        }

        /// <summary>
        /// Creates the status samples for the stream blob.
        /// </summary>
        /// <param name="gpsId">The gps id.</param>
        /// <param name="previousSample">The previous sample.</param>
        /// <param name="streamsBlob">The streams blob.</param>
        /// <param name="chunk">The chunk.</param>
        /// <returns></returns>
        private IEnumerable<StatusSample> CreateSamplesForStreamsBlob(uint gpsId, StatusSample previousSample, ProtoStreamsBlob streamsBlob, ProtoTimeSpaceChunk chunk)
        {
            for (int i = 0; i < streamsBlob.stream_id.Count; i++)
            {
                // Only entries of type StatusStream with a matching id are decoded, so a position
                // stream sharing the same numeric id is ignored.
                if (streamsBlob.stream_id[i] == gpsId && streamsBlob.stream_type[i] == E_STREAM_TYPE.ES_WORKSTATE_STREAM)
                {
                    var statusStream = ProtobufSerializer.Deserialize<StatusStream>(streamsBlob.data_byte_array[i]);

                    foreach (var sample in CreateSamplesForStream(chunk, previousSample, statusStream))
                    {
                        yield return sample;
                        previousSample = sample;
                    }
                }
            }
        }

        /// <summary>
        /// Creates the status samples for stream.
        /// </summary>
        /// <param name="chunk">The chunk.</param>
        /// <param name="previousSample">The previous sample.</param>
        /// <param name="statusStream">The stream.</param>
        /// <returns></returns>
        private IEnumerable<StatusSample> CreateSamplesForStream(ProtoTimeSpaceChunk chunk, StatusSample previousSample, StatusStream statusStream)
        {
            // Timing restarts at each chunk's session offset, and a null offset makes every time
            // in the chunk null.
            var actualTime = chunk.delta_time_from_session_start;

            // The first sample is a bit different because it contains start values
            if (previousSample == null)
            {
                yield return CreateStartSample(chunk, actualTime, statusStream);
            }

            for (int i = 0; i < statusStream.time_delta_ms.Count; i++)
            {
                // For example, a chunk at 2000 ms with deltas 40 and 60 stamps its samples at 2040
                // and 2100.
                actualTime = actualTime + statusStream.time_delta_ms[i];
                yield return CreateDeltaSample(statusStream, actualTime, i);
            }
        }

        /// <summary>
        /// Creates the delta sample.
        /// </summary>
        /// <param name="statusStream">The status stream.</param>
        /// <param name="actualTime">The actual time.</param>
        /// <param name="i">The i.</param>
        /// <returns></returns>
        private static StatusSample CreateDeltaSample(StatusStream statusStream, long? actualTime, int i)
        {
            // Unlike the position factory, this indexes workstate directly. It requires at least
            // as many workstate entries as time deltas, otherwise an index exception is thrown.
            return new StatusSample()
            {
                ActualTime = actualTime,
                TimeDelta = statusStream.time_delta_ms[i],
                States = GetState(statusStream.workstate[i])
            };
        }

        /// <summary>
        /// Creates the start sample.
        /// </summary>
        /// <param name="chunk">The chunk.</param>
        /// <param name="actualTime">The actual time.</param>
        /// <param name="stream">The stream.</param>
        /// <returns></returns>
        private static StatusSample CreateStartSample(ProtoTimeSpaceChunk chunk, long? actualTime, StatusStream stream)
        {
            return new StatusSample()
            {
                ActualTime = actualTime,
                TimeDelta = chunk.delta_time_from_session_start,
                States = GetState(stream.start_workstate)
            };
        }

        /// <summary>
        /// Gets the state.
        /// </summary>
        /// <param name="status">The status.</param>
        /// <returns></returns>
        private static List<EWorkState> GetState(ProtoWorkStateStatus status)
        {
            // A missing start or delta state gives a sample with null States rather than an empty
            // list.
            if (status == null)
            {
                return null;
            }

            // The list is passed on as is, so changes through a sample's States also change the
            // decoded stream.
            return status.state;
        }

        #endregion
    }
}
