/*
 * Rebuilds per-GPS-unit position sample lists from a protobuf-backed log file by walking every
 * time-space chunk in order. For each unit in the session's equipment model, GetGpsUnitDetails
 * deserializes each chunk's streams blob. It picks the lat/lon streams whose id matches the unit
 * and expands them into LatLonSample objects through lazy iterators. A previous-sample reference
 * is threaded through the calls so that only the unit's first matching stream produces a start
 * sample built from its start_* values. Every later sample gets a running session time from
 * cumulative millisecond deltas.
 */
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
    public class LatLonStreamFactory : ILatLonStreamFactory
    {
        #region Implementation of ILatLonStreamFactory

        /// <summary>
        /// The GetLatLonStreamDetails implementation
        /// </summary>
        /// <param name="logFile"></param>
        /// <param name="latLonStreamItem"></param>
        /// <returns></returns>
        public object GetLatLonStreamDetails(ProtobufMappers.CardModel.ILogFile logFile, CardModelItem latLonStreamItem)
        {
            // One stream is built per GPS unit, named by its numeric id; a unit whose id matches
            // no lat/lon stream in any chunk still gets an entry, with an empty sample list.
            var gpsUnits = logFile.SessionContext.equipment_model.gps_units;
            var latLonStreams = new List<StreamItem<LatLonSample>>();

            foreach (var gpsUnit in gpsUnits)
            {
                latLonStreams.Add(new StreamItem<LatLonSample>()
                {
                    Name = gpsUnit.id.ToString(),
                    Samples = GetGpsUnitDetails(logFile, gpsUnit.id.ToString()) as List<LatLonSample>
                });
            }

            return latLonStreams;
        }

        /// <summary>
        /// The GetGPSUnitDetails implementation
        /// </summary>
        /// <param name="logFile"></param>
        /// <param name="gpsId">The ID of the gps unit</param>
        /// <returns></returns>
        public object GetGpsUnitDetails(ProtobufMappers.CardModel.ILogFile logFile, string gpsId)
        {
            // Chunks are processed in the log file's order, so samples are appended in that order
            // across the whole session.
            var samples = new List<LatLonSample>();
            // Null means no sample has been produced yet for this unit; that is what makes the
            // first matching stream emit a start sample.
            LatLonSample previousSample = null;

            foreach (ProtoTimeSpaceChunk chunk in logFile.TimeSpaceChunks)
            {
                // Each chunk carries its streams as one serialized blob holding parallel lists of
                // stream ids, types and payload bytes.
                var streamBlob = ProtobufSerializer.Deserialize<ProtoStreamsBlob>(chunk.streams_blob);

                // The id string is parsed to uint once per chunk; a non-numeric or out-of-range id
                // makes Convert throw before any sample of that chunk is produced.
                foreach (var sample in CreateSamplesForStreamsBlob(Convert.ToUInt32(gpsId), previousSample, streamBlob, chunk))
                {
                    samples.Add(sample);
                    // Carrying the last sample into the next chunk stops later chunks from
                    // emitting another start sample.
                    previousSample = sample;
                }
            }

            return samples;
        }

        /// <summary>
        /// Creates the lat lon samples for the stream blob.
        /// </summary>
        /// <param name="gpsId">The gps id.</param>
        /// <param name="previousSample">The previous sample.</param>
        /// <param name="streamsBlob">The streams blob.</param>
        /// <param name="chunk">The chunk.</param>
        /// <returns></returns>
        private IEnumerable<LatLonSample> CreateSamplesForStreamsBlob(uint gpsId, LatLonSample previousSample, ProtoStreamsBlob streamsBlob, ProtoTimeSpaceChunk chunk)
        {
            // Entry i of stream_id, stream_type and data_byte_array describe the same stream, so
            // the three lists are read by the same index.
            for (int i = 0; i < streamsBlob.stream_id.Count; i++)
            {
                // A stream must match both the unit id and the lat/lon type; streams of other
                // types that share the id are ignored.
                if (streamsBlob.stream_id[i] == gpsId && streamsBlob.stream_type[i] == E_STREAM_TYPE.ES_LAT_LON_STREAM)
                {
                    // Deserialization is deferred until the caller enumerates this iterator.
                    var latLonStream = ProtobufSerializer.Deserialize<LatLonStream>(streamsBlob.data_byte_array[i]);

                    foreach (var sample in CreateSamplesForStream(chunk, previousSample, latLonStream))
                    {
                        yield return sample;
                        // Updating the local copy means a second matching stream in the same blob
                        // does not get its own start sample.
                        previousSample = sample;
                    }
                }
            }
        }

        /// <summary>
        /// Creates the lat lon samples for stream.
        /// </summary>
        /// <param name="chunk">The chunk.</param>
        /// <param name="previousSample">The previous sample.</param>
        /// <param name="stream">The stream.</param>
        /// <returns></returns>
        private IEnumerable<LatLonSample> CreateSamplesForStream(ProtoTimeSpaceChunk chunk, LatLonSample previousSample, LatLonStream stream)
        {
            // Times are offsets from session start. For example, a chunk at 1000 with
            // time_delta_ms [200, 300] gives a start sample at 1000 when it is the first, then
            // samples at 1200 and 1500.
            var actualTime = chunk.delta_time_from_session_start;

            // The first sample is a bit different because it contains start values
            if (previousSample == null)
            {
                yield return CreateStartSample(chunk, stream, actualTime);
            }

            // time_delta_ms sets the sample count; the other per-index lists may be shorter, and
            // their missing entries become null fields.
            for (int i = 0; i < stream.time_delta_ms.Count; i++)
            {
                actualTime = actualTime + stream.time_delta_ms[i];
                yield return CreateDeltaSample(stream, actualTime, i);
            }
        }

        /// <summary>
        /// Builds the i-th delta sample. If, say, in_reverse holds two entries while time_delta_ms
        /// holds three, the third sample's IsInreverse is null.
        /// </summary>
        private LatLonSample CreateDeltaSample(LatLonStream stream, long? actualTime, int i)
        {
            return new LatLonSample()
            {
                ActualTime = actualTime,
                TimeDelta = GetValueAt(i, stream.time_delta_ms),
                SpeedDelta = GetValueAt(i, stream.speed_delta_m_per_sec_scale1E3),
                DistanceDelta = GetValueAt(i, stream.delta_distance_delta_mm),
                Accuracy = GetValueAt(i, stream.accuracy),
                DifferentialType = GetValueAt(i, stream.differential_type),
                ElevationDelta = GetValueAt(i, stream.elevation_delta_mm),
                HeadingDelta = GetValueAt(i, stream.heading_delta_arcdeg_scale10),
                IsInreverse = GetValueAt(i, stream.in_reverse),
                LatitudeDelta = GetValueAt(i, stream.latitude_delta_arcdeg_scale1E9),
                LongitudeDelta = GetValueAt(i, stream.longitude_delta_arcdeg_scale1E9),
                Reason = GetValueAt(i, stream.epoch_reason),
                VerticalAccuracyDelta = GetValueAt(i, stream.vertical_accuracy_delta_mm),
                YawRateDelta = GetValueAt(i, stream.yaw_rate_delta_arcdeg_per_sec_scale10),
            };
        }

        /// <summary>
        /// Creates the start sample.
        /// </summary>
        /// <param name="chunk">The chunk.</param>
        /// <param name="stream">The stream.</param>
        /// <param name="actualTime">The actual time.</param>
        /// <returns></returns>
        private static LatLonSample CreateStartSample(ProtoTimeSpaceChunk chunk, LatLonStream stream, long? actualTime)
        {
            // The start_* values go into the same properties that later samples fill with
            // per-index values. TimeDelta holds the chunk's session offset, not a delta.
            return new LatLonSample()
            {
                TimeDelta = chunk.delta_time_from_session_start,
                SpeedDelta = stream.start_speed_m_per_sec_scale1E3,
                DistanceDelta = stream.start_delta_distance_mm,
                Accuracy = stream.start_accuracy,
                DifferentialType = stream.start_differential_type,
                ElevationDelta = stream.start_elevation_mm,
                HeadingDelta = stream.start_heading_arcdeg_scale10,
                IsInreverse = stream.start_in_reverse,
                LatitudeDelta = stream.start_latitude_arcdeg_scale1E9,
                LongitudeDelta = stream.start_longitude_arcdeg_scale1E9,
                Reason = stream.start_epoch_reason,
                VerticalAccuracyDelta = stream.start_vertical_accuracy_mm,
                YawRateDelta = stream.start_yaw_rate_arcdeg_per_sec_scale10,
                ActualTime = actualTime,
            };
        }

        /// <summary>
        /// Gets the value at the given index, with safe checks to avoid throwing an exception
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="index">The index.</param>
        /// <param name="items">The items.</param>
        /// <returns></returns>
        private T? GetValueAt<T>(int index, List<T> items) where T : struct
        {
            // Only the upper bound is checked; callers always pass an index from zero up, taken
            // from the time_delta_ms loop.
            if (index >= items.Count)
            {
                return null;
            }

            return items[index];
        }

        #endregion
    }
}
