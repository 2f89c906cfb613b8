using System.Collections.Generic;
using RallaRia.CommonDataFramework.ObjectModel.Utilities.Raw;
using RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.Raw.Models;
using RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel;
using RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Models.Protobuf.session;
using RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Models.Protobuf.timespacechunks;
using RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Serializers;
using System.Linq;
using System;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.Raw.Factories
{
   /// <summary>
   /// Builds one left/right position-pair stream per rank of every working function.
   /// </summary>
   public class LatLonPairStreamFactory : ILatLonPairStreamFactory
   {
      public object GetLatLonPairStreamDetails(ILogFile logFile, CardModelItem latLonPairStreamItem)
      {
         // A rank id that appears under more than one function produces duplicate stream names,
         // and each copy holds the same samples.
         var ranks = logFile.SessionContext.GetWorkingFunctions().SelectMany(f => f.ranks);

         var streams = new List<StreamItem<LatLonPairSample>>();

         foreach (var rank in ranks)
         {
            streams.Add(new StreamItem<LatLonPairSample>
            {
               Name = rank.rank_id.ToString(),
               Samples = GetRankDetails(logFile, rank.rank_id.ToString()) as List<LatLonPairSample>
            });
         }

         return streams;
      }

      public object GetRankDetails(ILogFile logFile, string rankId)
      {
         var latLonPairSamples = new List<LatLonPairSample>();
         LatLonPairSample previousSample = null;

         foreach (var chunk in logFile.TimeSpaceChunks)
         {
            // Every chunk's blob is deserialized again for each rank, so the cost grows with ranks
            // times chunks.
            var streamsBlob = ProtobufSerializer.Deserialize<ProtoStreamsBlob>(chunk.streams_blob);

            foreach (var sample in CreateSamplesForStreamsBlob(Convert.ToUInt32(rankId), previousSample, streamsBlob, chunk))
            {
               latLonPairSamples.Add(sample);
               previousSample = sample;
            }
         }

         return latLonPairSamples;
      }

      /// <summary>
      /// We only want to send along LatLonPairStreams, so find which streams have stream_type == LAT_LON_PAIR_STREAM
      /// </summary>
      /// <param name="rankId">Rank Id to find the corresponding lat lon pair stream in the streams blob</param>
      /// <param name="previousSample">Previous LatLonPairSample used to calculate the ActualTime for the next sample</param>
      /// <param name="streamsBlob">The blob of data on the Log File that contains the different streams, stacked on top of eachother</param>
      /// <param name="chunk">Current Time Space Chunk. Used to grab the Start Time to calculate ActualTime</param>
      /// <returns></returns>
      private IEnumerable<LatLonPairSample> CreateSamplesForStreamsBlob(uint rankId, LatLonPairSample previousSample, ProtoStreamsBlob streamsBlob, ProtoTimeSpaceChunk chunk)
      {
         for (var i = 0; i < streamsBlob.stream_id.Count; i++)
         {
            if (streamsBlob.stream_id[i] == rankId && streamsBlob.stream_type[i] == E_STREAM_TYPE.ES_RANK_LOCATION_STREAM)
            {
               // Deserialize the blob into a latitude longitude pair stream
               var stream = ProtobufSerializer.Deserialize<LatLonPairStream>(streamsBlob.data_byte_array[i]);

               foreach (var sample in CreateSamplesForStream(chunk, previousSample, stream))
               {
                  yield return sample;
                  previousSample = sample;
               }
            }
         }
      }

      private IEnumerable<LatLonPairSample> CreateSamplesForStream(ProtoTimeSpaceChunk chunk, LatLonPairSample previousSample, LatLonPairStream stream)
      {
         var actualTime = chunk.delta_time_from_session_start;

         // The start sample comes only from the first chunk that holds this rank. In later chunks
         // the start_* positions are never read.
         if (previousSample == null)
         {
            yield return CreateStartSample(chunk, stream, actualTime);
         }

         // The loop starts at index 0, as for the event streams, because the start sample stands
         // in for the origin and each listed delta follows it.
         for (var i = 0; i < stream.time_delta_ms.Count; i++)
         {
            // The time only builds up within a chunk. For example, a chunk at 5000 with deltas
            // [10, 20] gives 5010 and 5030.
            actualTime = actualTime + stream.time_delta_ms[i];

            yield return CreateDeltaSample(stream, i, actualTime);
         }
      }

      /// <summary>
      /// Create the start sample. This sample contains all the data needed to draw the lat-lon-pair stream and is always index 0.
      /// This is not included on the log file and must be created, so we can calculate our actual delta times.
      /// </summary>
      /// <param name="chunk">Time Space Chunk to grab the Start Time from, to calculate our ActualTime</param>
      /// <param name="stream">Lat Lon Pair Stream that contains the Start Set found in the chunk</param>
      /// <param name="actualTime">Actual Time to apply to the sample</param>
      /// <returns>Starting latLonPairSample</returns>
      private static LatLonPairSample CreateStartSample(ProtoTimeSpaceChunk chunk, LatLonPairStream stream, long? actualTime)
      {
         var sample = new LatLonPairSample();

         // The start sample puts absolute start positions, scaled by 1E9, into the delta fields.
         // Consumers must treat index 0 as the origin and later samples as offsets from it.
         sample.LeftLatitudeDelta =
            stream.start_latitude_left_arcdeg_scale1E9 == null ? (long?)null : (long)(stream.start_latitude_left_arcdeg_scale1E9);

         sample.LeftLongitudeDelta =
            stream.start_longitude_left_arcdeg_scale1E9 == null ? (long?)null : (long)(stream.start_longitude_left_arcdeg_scale1E9);

         sample.RightLatitudeDelta =
            stream.start_latitude_right_arcdeg_scale1E9 == null ? (long?)null : (long)(stream.start_latitude_right_arcdeg_scale1E9);

         sample.RightLongitudeDelta =
            stream.start_longitude_right_arcdeg_scale1E9 == null ? (long?)null : (long)(stream.start_longitude_right_arcdeg_scale1E9);

         sample.Reason = stream.start_epoch_reason;
         // TimeDelta holds the chunk's offset from the session start, not a gap from a previous
         // sample.
         sample.TimeDelta = chunk.delta_time_from_session_start;
         sample.ActualTime = actualTime;

         return sample;
      }

      /// <summary>
      /// Create a delta sample from the values at the current index
      /// </summary>
      /// <param name="stream">Stream that contains the start sample</param>
      /// <param name="i">Index in the stream to get the delta time</param>
      /// <param name="actualTime">Actual Time to put on the lat-lon-pair-sample, based off the previous</param>
      /// <returns></returns>
      private LatLonPairSample CreateDeltaSample(LatLonPairStream stream, int i, long? actualTime)
      {
         // Each coordinate list may be shorter than time_delta_ms. Missing entries come back as
         // null instead of throwing.
         var nextDelta = new LatLonPairSample
         {
            LeftLatitudeDelta = GetValueAt<long>(i, stream.latitude_left_delta_arcdeg_scale1E9),
            LeftLongitudeDelta = GetValueAt<long>(i, stream.longitude_left_delta_arcdeg_scale1E9),
            RightLatitudeDelta = GetValueAt<long>(i, stream.latitude_right_delta_arcdeg_scale1E9),
            RightLongitudeDelta = GetValueAt<long>(i, stream.longitude_right_delta_arcdeg_scale1E9),
            Reason = GetValueAt(i, stream.epoch_reason)
         };

         // Convert to long because that's all we're storing in the code generated classes
         var value = GetValueAt<int>(i, stream.time_delta_ms);
         // A missing time delta stays null, while ActualTime has already added the value at that
         // index.
         nextDelta.TimeDelta = value == null ? (long?)null : (int)value;

         nextDelta.ActualTime = actualTime;

         return nextDelta;
      }

      /// <summary>
      /// Our lists are all zipped together in one list, single index level.
      /// This is determining if the index exists. If it doesn't, for this particular list, return null
      /// If it does, return the value at the index. Casting handled by caller.
      /// </summary>
      /// <typeparam name="T">Type of item in the list</typeparam>
      /// <param name="index">Index of value in zipped list</param>
      /// <param name="items">Our list of things that have been zipped</param>
      /// <returns></returns>
      private T? GetValueAt<T>(int index, List<T> items) where T : struct
      {
         // A negative index is not caught here and throws from the list indexer.
         if (index >= items.Count)
         {
            return null;
         }

         return items[index];
      }
   }
}
