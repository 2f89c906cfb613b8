/*
 * Turns a log file's time-space chunks into value samples per working-data id.
 * GetValueStreamDetails lists every data entry of the session's working functions and calls
 * GetWorkingDataDetails for each id. That method deserializes each chunk's streams blob, keeps the
 * working-data streams with that id and expands them into timed samples. A previous sample carried
 * across chunks makes only the first matching stream emit a start sample.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.Raw.Models;
using RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel;
using RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Models.Protobuf.session;
using RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Models.Protobuf.timespacechunks;
using RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Serializers;
using RallaRia.CommonDataFramework.ObjectModel.Utilities.Raw;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.Raw.Factories
{
    public class ValueStreamFactory : IValueStreamFactory
    {
        #region IValueStreamFactory Interface

        /// <summary>
        /// Returns a List of StreamItem&lt;ValueSample&gt;, one per data entry; each entry rescans
        /// and deserializes all chunks.
        /// </summary>
        public object GetValueStreamDetails(ILogFile logFile, CardModelItem valueStreamItem)
        {
            var workingData = logFile.SessionContext.GetWorkingFunctions().SelectMany(f => f.data);

            var workingDataItemStreams = new List<StreamItem<ValueSample>>();

            foreach (var data in workingData)
            {
                workingDataItemStreams.Add(new StreamItem<ValueSample>
                {
                    Name = data.data_id.ToString(),
                    Samples = this.GetWorkingDataDetails(logFile, data.data_id.ToString()) as List<ValueSample>
                });
            }

            return workingDataItemStreams;
        }

        /// <summary>
        /// Convert.ToUInt32 throws on an id that is not an unsigned 32-bit number, but only once a
        /// chunk exists; with no chunks the list is empty.
        /// </summary>
        public object GetWorkingDataDetails(ILogFile logFile, string workingDataId)
        {
            List<ValueSample> returnValue = new List<ValueSample>();
            ValueSample previousSample = null;
            foreach (var chunk in logFile.TimeSpaceChunks)
            {
                var streamsBlob = ProtobufSerializer.Deserialize<ProtoStreamsBlob>(chunk.streams_blob);   // get streams blob

                foreach (var sample in CreateSamplesForStreamsBlob(Convert.ToUInt32(workingDataId), previousSample, streamsBlob, chunk))
                {
                    returnValue.Add(sample);
                    previousSample = sample;
                }
            }

            return returnValue;
        }

        #endregion IValueStreamFactory Interface

        #region Private Methods

        private IEnumerable<ValueSample> CreateSamplesForStreamsBlob(uint streamId, ValueSample previousSample,
            ProtoStreamsBlob streamsBlob, ProtoTimeSpaceChunk chunk)
        {
            // stream_id, stream_type and data_byte_array are parallel lists, read at the same
            // index.
            for (int i = 0; i < streamsBlob.stream_id.Count; i++)
            {
                if (streamsBlob.stream_id[i] == streamId && streamsBlob.stream_type[i] == E_STREAM_TYPE.ES_WORKING_DATA_STREAM)
                {
                    var valueStream = ProtobufSerializer.Deserialize<ValueStream>(streamsBlob.data_byte_array[i]);  // get individual value stream

                    foreach (var sample in this.CreateSamplesForStream(chunk, previousSample, valueStream))
                    {
                        yield return sample;
                        // This previousSample is the iterator's own copy; updating it keeps a
                        // second matching stream in the same blob from emitting another start
                        // sample.
                        previousSample = sample;
                    }
                }
            }
        }

        private IEnumerable<ValueSample> CreateSamplesForStream(ProtoTimeSpaceChunk chunk, 
           ValueSample previousSample, ValueStream valueStream)
        {
            // Times are absolute: the chunk offset from session start plus running millisecond
            // deltas, e.g. offset 1000 with deltas 10 and 20 gives 1010 and 1030.
            long? actualTime = chunk.delta_time_from_session_start;

            if (previousSample == null)
            {
                yield return CreateStartSample(chunk, valueStream, actualTime);
            }

            for (int i = 0; i < valueStream.time_delta_ms.Count; i++)
            {
                actualTime = actualTime + valueStream.time_delta_ms[i];
                yield return CreateDeltaSample(valueStream, actualTime, i);
            }
        }

        /// <summary>
        /// value_delta is read at each time_delta_ms index, so it must be at least as long.
        /// </summary>
        private static ValueSample CreateDeltaSample(ValueStream valueStream, long? actualTime, int i)
        {
            return new ValueSample()
            {
                ActualTime = actualTime,
                TimeDelta = valueStream.time_delta_ms[i],
                ValueDelta = valueStream.value_delta[i]
            };
        }

        /// <summary>
        /// The start sample sits at the chunk's time, reports that offset as its TimeDelta and the
        /// stream's start_value as its ValueDelta.
        /// </summary>
        private static ValueSample CreateStartSample(ProtoTimeSpaceChunk chunk, ValueStream valueStream, long? actualTime)
        {
            return new ValueSample()
            {
                ActualTime = actualTime,
                TimeDelta = chunk.delta_time_from_session_start,
                ValueDelta = valueStream.start_value
            };
        }

        #endregion Private Methods
    }
}
