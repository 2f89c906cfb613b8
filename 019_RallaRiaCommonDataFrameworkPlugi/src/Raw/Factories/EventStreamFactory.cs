using System.Collections.Generic;
using RallaRia.CommonDataFramework.ObjectModel.Utilities.Raw;
using RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.Raw.Models;
using RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel;
using RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Models.Protobuf.session;
using RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Models.Protobuf.timespacechunks;
using RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Serializers;
using System;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.Raw.Factories
{
   /// <summary>
   /// Builds one event stream per equipment frame, each sample stamped with an absolute time
   /// measured from the session start.
   /// </summary>
   public class EventStreamFactory : IEventStreamFactory
   {
      public object GetEventStreamDetails(ILogFile logFile, CardModelItem eventStreamItem)
      {
         var frames = logFile.SessionContext.equipment_model.frames;

         var streams = new List<StreamItem<EventSample>>();

         // The stream name is the frame id as text, and GetFrameDetails parses it back to a uint,
         // so it has to stay a plain number.
         foreach (var frame in frames)
         {
            streams.Add(new StreamItem<EventSample>
            {
               Name = frame.frame_id.ToString(),
               Samples = GetFrameDetails(logFile, frame.frame_id.ToString()) as List<EventSample>
            });
         }

         return streams;
      }

      /// <summary>
      /// Samples from every chunk go into one list in chunk order. The start sample is only created
      /// while nothing has been produced yet for this frame.
      /// </summary>
      public object GetFrameDetails(ILogFile logFile, string frameId)
      {
         var eventSamples = new List<EventSample>();
         EventSample previousSample = null;

         foreach (var chunk in logFile.TimeSpaceChunks)
         {
            var streamsBlob = ProtobufSerializer.Deserialize<ProtoStreamsBlob>(chunk.streams_blob);

            // A frame id that is not a plain unsigned number makes Convert.ToUInt32 throw, and the
            // whole read stops.
            foreach (var sample in CreateSamplesForStreamsBlob(Convert.ToUInt32(frameId), previousSample, streamsBlob, chunk))
            {
               eventSamples.Add(sample);
               // Once this is set, later chunks emit no further start sample for the frame.
               previousSample = sample;
            }
         }

         return eventSamples;
      }

      /// <summary>
      /// We only want to send along events streams, so find which streams have stream_type == EVENT_STREAM
      /// </summary>
      /// <param name="frameId">Frame Id to find the corresponding event stream in the streams blob</param>
      /// <param name="previousSample">Previous EventSample used to calculate the ActualTime for the next sample</param>
      /// <param name="streamsBlob">The blob of data on the Log File that contains the different streams, stacked on top of eachother</param>
      /// <param name="chunk">Current Time Space Chunk. Used to grab the Start Time to calculate ActualTime</param>
      /// <returns></returns>
      private IEnumerable<EventSample> CreateSamplesForStreamsBlob(uint frameId, EventSample previousSample, ProtoStreamsBlob streamsBlob,
         ProtoTimeSpaceChunk chunk)
      {
         // The blob lists are parallel, so index i refers to the same stream in stream_id,
         // stream_type and data_byte_array.
         for (var i = 0; i < streamsBlob.stream_id.Count; i++)
         {
            if (streamsBlob.stream_id[i] == frameId && streamsBlob.stream_type[i] == E_STREAM_TYPE.ES_EVENT_STREAM)
            {
               // Deserialize the blob into an event stream
               var eventStream = ProtobufSerializer.Deserialize<EventStream>(streamsBlob.data_byte_array[i]);

               foreach (var sample in CreateSamplesForStream(chunk, previousSample, eventStream))
               {
                  yield return sample;
                  // The caller only sees this local change if it also tracks the samples itself,
                  // and GetFrameDetails does.
                  previousSample = sample;
               }
            }
         }
      }

      private IEnumerable<EventSample> CreateSamplesForStream(ProtoTimeSpaceChunk chunk, EventSample previousSample, EventStream eventStream)
      {
         // Each chunk restarts from its own offset rather than carrying on from the previous
         // chunk. For example, a chunk at 5000 with deltas [100, 250] gives times 5100 and 5350.
         var actualTime = chunk.delta_time_from_session_start;

         if (previousSample == null)
         {
            yield return CreateStartSample(actualTime);
         }

         for (var i = 0; i < eventStream.time_delta_ms.Count; i++)
         {
            // The addition is on long?, so a null chunk offset makes every time in that chunk
            // null.
            actualTime = actualTime + eventStream.time_delta_ms[i];

            yield return CreateDeltaSample(eventStream, actualTime, i);
         }
      }

      /// <summary>
      /// Create the start sample. This sample carries no event data and is always index 0.
      /// This is not included on the log file and must be created, so we can calculate our actual delta times.
      /// </summary>
      /// <param name="actualTime">Actual Time to apply to the sample</param>
      /// <returns>Starting EventSample</returns>
      private static EventSample CreateStartSample(long? actualTime)
      {
         return new EventSample
         {
            ActualTime = actualTime,
            TimeDelta = 0,
            EventData = null
         };
      }

      /// <summary>
      /// Create a delta sample from the current delta and event data
      /// </summary>
      /// <param name="eventStream">Stream that contains the event</param>
      /// <param name="actualTime">Actual Time to put on the event sample, based off the previous</param>
      /// <param name="i">Index in the stream to get the delta time and event data</param>
      /// <returns></returns>
      private static EventSample CreateDeltaSample(EventStream eventStream, long? actualTime, int i)
      {
         // The indexing assumes event_data is at least as long as time_delta_ms. A shorter list
         // throws here.
         return new EventSample
         {
            ActualTime = actualTime,
            TimeDelta = eventStream.time_delta_ms[i],
            EventData = eventStream.event_data[i]
         };
      }
   }
}
