/*
 * Turns the time-space chunks of a logged session into a lazy sequence of RankItem records for one
 * rank: one per position sample, plus an optional item for the start position. Map and MapForGPS
 * walk the chunks in order, parse each chunk's streams blob and pick out the rank's entries. Map
 * always maps the left/right pair stream, while MapForGPS maps the blob's single-point lat/lon
 * stream when it finds one and uses the pair stream otherwise. Positions, elapsed time and the
 * optional elevation, attitude, speed, accuracy and distance values are rebuilt by adding scaled
 * integer deltas to start values. Two values pass from chunk to chunk: a flag saying a chunk was
 * already processed, which limits the start item to the first chunk, and the last item's center,
 * from which distance is computed when none is recorded.
 */
namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.Import.Log
{
    using System;
    using System.Collections.Generic;
    using System.Linq;

    using RallaRia.CommonDataFramework.ObjectModel.Log;
    using RallaRia.CommonDataFramework.ObjectModel.Setup;
    using RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Models.Protobuf.session;
    using RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Models.Protobuf.timespacechunks;
    using RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Serializers;
    using RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.Import.Converters;
    using RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.Import.Log.Extensions;
    using RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.Import.Log.Spatial;
    using RallaRia.Representation.RepresentationSystem;
    using RallaRia.Representation.UnitSystem;

    /// <summary>
    /// RankItemMapper does mapping from protobuffers to list rank items
    /// </summary>
    public class RankItemMapper : IRankItemMapper
    {
        /// <summary>
        /// Constant representing 1E-9.
        /// </summary>
        public const double ReverseIe9 = 1E-09;

        /// <summary>
        /// Constant representing 1E-1. 
        /// </summary>
        public const double ReverseIe1 = 1E-1;

        /// <summary>
        /// Constant representing 1E-3.
        /// </summary>
        public const double ReverseIe3 = 1E-3;
        /// <summary>
        /// Injected collaborators: the center and heading calculators turn a left/right coordinate
        /// pair into a center point and a heading, the distance calculator measures between two
        /// centers when no recorded distance is available, and the differential type mapper turns
        /// the raw differential enum into a DefinedTypeValue.
        /// </summary>
        private readonly ICenterPointCalculator _centerPointCalculator;
        private readonly IHeadingCalculator _headingCalculator;
        private readonly IDistanceCalculator _distanceCalculator;
        private readonly IDifferentialTypeMapper _differentialTypeMapper;

        /// <summary>
        /// Initializes a new instance of the <see cref="RankItemMapper" /> class. 
        /// </summary>
        public RankItemMapper()
            : this(new CenterPointCalculator(), new HeadingCalculator(), new DistanceCalculator(), new DifferentialTypeMapper())
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="RankItemMapper" /> class.
        /// </summary>
        /// <param name="centerPointCalculator">The center point calculator.</param>
        /// <param name="headingCalculator">The heading calculator.</param>
        /// <param name="distanceCalculator">The distance calculator.</param>
        /// <param name="differentialTypeMapper">The differential type mapper.</param>
        public RankItemMapper(ICenterPointCalculator centerPointCalculator, IHeadingCalculator headingCalculator, IDistanceCalculator distanceCalculator, IDifferentialTypeMapper differentialTypeMapper)
        {
            // The assignments do no null checks, so a null dependency only fails with a
            // NullReferenceException when a mapping step first uses it.
            _centerPointCalculator = centerPointCalculator;
            _headingCalculator = headingCalculator;
            _distanceCalculator = distanceCalculator;
            _differentialTypeMapper = differentialTypeMapper;
        }

        /// <summary>
        /// Maps the specified time space chunks to rank items for the specified rank.
        /// </summary>
        /// <param name="rank">The rank.</param>
        /// <param name="timeSpaceChunks">The time space chunks.</param>
        /// <param name="gpsId">The gps id.</param>
        /// <returns>
        /// A list of rank items
        /// </returns>
        public IEnumerable<RankItem> Map(Rank rank, IEnumerable<ProtoTimeSpaceChunk> timeSpaceChunks, uint? gpsId)
        {
            // Map is an iterator, so nothing here runs until the result is enumerated, and every
            // enumeration parses all the chunks again.
            var hasPreviousChunk = false;
            Point previousCenter = null;
            foreach (var chunk in timeSpaceChunks)
            {
                // previousCenter is passed by value, so the callee keeps its own copy; this loop
                // updates it from each yielded item so that the next chunk starts from the last
                // center produced.
                foreach (var rankItem in this.MapRankItemsForChunk(rank.Id, chunk, hasPreviousChunk, previousCenter, gpsId))
                {
                    yield return rankItem;
                    // This assignment runs only when the consumer asks for the next item, after it
                    // has already received this one.
                    previousCenter = rankItem.Center;
                }

                // Set even when the chunk produced no items, so only the first chunk in the
                // sequence can ever yield an initial start-position item.
                hasPreviousChunk = true;
            }
        }

        /// <summary>
        /// Finds every entry in the chunk's blob that belongs to this rank and is a rank location
        /// stream, and maps each one through the pair-stream path.
        /// </summary>
        private IEnumerable<RankItem> MapRankItemsForChunk(long rankId, ProtoTimeSpaceChunk timeSpaceChunk, bool hasPreviousChunk, Point previousCenter, uint? gpsId)
        {
            // The blob is parsed whenever the array is non-null; an empty array also passes the
            // length test.
            if (timeSpaceChunk.streams_blob != null && timeSpaceChunk.streams_blob.Length >= 0)
            {
                var streamsBlob = ProtobufSerializer.Deserialize<ProtoStreamsBlob>(timeSpaceChunk.streams_blob);

                // stream_id, stream_type and data_byte_array are parallel lists read with the same
                // index, so the other two need at least as many entries as stream_id.
                for (var i = 0; i < streamsBlob.stream_id.Count; ++i)
                {
                    if (streamsBlob.stream_id[i] == rankId && streamsBlob.stream_type[i] == E_STREAM_TYPE.ES_RANK_LOCATION_STREAM)
                    {
                        var protoStream = ProtobufSerializer.Deserialize<LatLonPairStream>(streamsBlob.data_byte_array[i]);
                        // Every matching entry in the chunk gets the same hasPreviousChunk value,
                        // while previousCenter carries over from one entry to the next.
                        foreach (var rankItem in MapRankItemsForLatLongStreamPair(timeSpaceChunk, hasPreviousChunk, protoStream, previousCenter, gpsId, streamsBlob))
                        {
                            yield return rankItem;
                            previousCenter = rankItem.Center;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Looks up the first element whose type equals the lat/lon stream type, then takes the
        /// position of that value with IndexOf and deserializes the bytes stored at that position.
        /// It returns null only when that index is -1.
        /// </summary>
        private LatLonStream GetDefaultLatLonStream(ProtoStreamsBlob streamsBlob)
        {
            var latLonStreamIndex = streamsBlob.stream_type.IndexOf(streamsBlob.stream_type.FirstOrDefault(b => b == E_STREAM_TYPE.ES_LAT_LON_STREAM));
            if (latLonStreamIndex != -1)
            {
                return ProtobufSerializer.Deserialize<LatLonStream>(streamsBlob.data_byte_array[latLonStreamIndex]);
            }

            return null;
        }

        private LatLonStream GetImplementLatLonStream(uint? gpsId, ProtoStreamsBlob streamsBlob)
        {
            // The implement stream is chosen by id alone: the first entry whose stream_id equals
            // gpsId, whatever its type. With no gpsId, or no entry with that id, the index is -1
            // and the method returns null.
            var latLonStreamIndex = gpsId.HasValue && streamsBlob.stream_id.Contains(gpsId.Value) ?
                streamsBlob.stream_id.IndexOf(streamsBlob.stream_id.FirstOrDefault(b => b == gpsId.Value)) : -1;
            if (latLonStreamIndex != -1)
            {
                return ProtobufSerializer.Deserialize<LatLonStream>(streamsBlob.data_byte_array[latLonStreamIndex]);
            }

            return null;
        }

        private bool IsVirtualLatLongStream(LatLonStream latLonStream)
        {
            // A stream counts as virtual when it exists but has no latitude deltas or no longitude
            // deltas. The pair path then reads sensor values from the default lat/lon stream, but
            // still takes distance from this stream.
            return latLonStream != null && (latLonStream.latitude_delta_arcdeg_scale1E9.Count == 0 || latLonStream.longitude_delta_arcdeg_scale1E9.Count == 0);
        }

        /// <summary>
        /// Rebuilds absolute left and right coordinates from the pair stream's start values and
        /// scaled deltas, producing one item for each time delta. Elevation, attitude, speed,
        /// accuracy and the other extras come from a separate lat/lon stream that has its own time
        /// axis, so an inner cursor moves through that stream only as far as each pair sample's
        /// time. An initial start item is added first when ShouldCreateInitialItem allows it.
        /// </summary>
        private IEnumerable<RankItem> MapRankItemsForLatLongStreamPair(ProtoTimeSpaceChunk timeSpaceChunk, bool hasPreviousChunk, LatLonPairStream latLonPairStream, Point previousCenter, uint? gpsId, ProtoStreamsBlob streamsBlob)
        {
            // additional values are read from the latlonstream
            var cumulativeTime = timeSpaceChunk.delta_time_from_session_start ?? 0;
            // Running coordinates in degrees, each starting from the pair stream's start values;
            // every pair sample adds its delta, scaled by 1E-9.
            var cumulativeLeftLatitude = latLonPairStream.GetActualStartLeftLatitude();
            var cumulativeLeftLongitude = latLonPairStream.GetActualStartLeftLongitude();
            var cumulativeRightLatitude = latLonPairStream.GetActualStartRightLatitude();
            var cumulativeRightLongitude = latLonPairStream.GetActualStartRightLongitude();

            // These running values start at zero and take the lat/lon stream's start values when
            // one is found. Elevation, pitch, roll, yaw, speed and distance are summed delta by
            // delta; accuracy, vertical accuracy, signal type, reason and reverse flag are
            // replaced by each sample instead.
            var cumulativeElevationValue = 0.0;
            // Cursor into the lat/lon stream's samples. It persists across pair samples and only
            // ever moves forward, so each lat/lon sample is applied at most once.
            var latlonStreamIndex = 0;
            long cumulativeLatLonStreamTime = 0;
            Double cumulativePitchValue = 0;
            double cumulativeRollValue = 0;
            double cumulativeDistance = 0;
            double cumulativeYawValue = 0;
            List<int> deltaDistanceTraveled = new List<int>();
            Double accuracyValue = 0;
            Double verticalAccuracyValue = 0;
            EDataEpochReason dataReason = EDataEpochReason.DER_NEW_LOCATION;
            double cumulativeSpeedValue = 0;
            bool inReverse = false;
            EDifferentialType signalTypeValue = EDifferentialType.DT_UNDEFINED;
            var isFirstDeltaAdded = false;
            var isFirstLatLonDeltaAdded = false;
            // Example: with gpsId 7, and an entry with id 7 whose latitude list is empty, that
            // stream is virtual, so latLonStream becomes the default lat/lon stream while distance
            // still comes from stream 7. Without gpsId, both are null and the default stream is
            // used directly.
            var implementLatLonStream = GetImplementLatLonStream(gpsId, streamsBlob);
            var useDefaultStream = IsVirtualLatLongStream(implementLatLonStream);

            var latLonStream = (implementLatLonStream == null || useDefaultStream)
                ? GetDefaultLatLonStream(streamsBlob) : implementLatLonStream;

            if (latLonStream != null)
            {
                cumulativeElevationValue = latLonStream.start_elevation_mm ?? 0;
                cumulativePitchValue = latLonStream.start_pitch_arcdeg_scale10 ?? 0;
                cumulativeRollValue = latLonStream.start_roll_arcdeg_scale10 ?? 0;
                cumulativeYawValue = latLonStream.start_yaw_rate_arcdeg_per_sec_scale10 ?? 0;
                signalTypeValue = latLonStream.start_differential_type ?? 0;
                // When the default stream is used because the implement stream is virtual,
                // distance start and deltas come from the implement stream, but they are indexed
                // by the default stream's cursor in the loop below.
                cumulativeDistance = (useDefaultStream ? implementLatLonStream?.start_delta_distance_mm : latLonStream?.start_delta_distance_mm) ?? 0;
                deltaDistanceTraveled = (useDefaultStream ? implementLatLonStream?.delta_distance_delta_mm : latLonStream?.delta_distance_delta_mm) ?? new List<int>();
                // The lat/lon clock starts at the chunk's session offset, the same origin as
                // cumulativeTime, so that the two time axes can be compared sample by sample.
                cumulativeLatLonStreamTime += timeSpaceChunk.delta_time_from_session_start ?? 0;
                accuracyValue = latLonStream.start_accuracy ?? 0;
                verticalAccuracyValue = latLonStream.start_vertical_accuracy_mm ?? 0;
                dataReason = latLonStream.start_epoch_reason ?? 0;
                cumulativeSpeedValue = latLonStream.start_speed_m_per_sec_scale1E3 ?? 0;
                inReverse = latLonStream.start_in_reverse ?? false;
            }

            // Only create the first item if there's no previous part to this Rank
            // and it contains a full location stream
            if (ShouldCreateInitialItem(latLonPairStream, hasPreviousChunk))
            {
                // A negative first delta places the start sample before the chunk's start time.
                // Both clocks are shifted back by it, matching the time CreateInitialRankItem
                // gives the initial item, and the loops below do not add it again.
                if (latLonPairStream.time_delta_ms.Count > 0 && latLonPairStream.time_delta_ms[0] < 0)
                {
                    // The negative delta is applied only here; the flag makes the first loop pass
                    // skip index 0.
                    cumulativeTime += latLonPairStream.time_delta_ms[0];
                    isFirstDeltaAdded = true;
                }

                if (latLonStream != null && latLonStream.time_delta_ms.Count > 0 && latLonStream.time_delta_ms[0] < 0)
                {
                    // The flag makes the inner loop treat this stream's first delta as 0, so the
                    // shift is not applied twice.
                    cumulativeLatLonStreamTime += latLonStream.time_delta_ms[0];
                    isFirstLatLonDeltaAdded = true;
                }

                var initialRankItem = CreateInitialRankItem(timeSpaceChunk, latLonPairStream, latLonStream);
                yield return initialRankItem;
                previousCenter = initialRankItem.Center;
            }

            // There should always be at least 1 element family in all of the streams of the pair stream
            for (var i = 0; i < latLonPairStream.time_delta_ms.Count; ++i)
            {
                // Each pair sample advances the clock by its delta, except the first when that
                // delta was already applied for the initial item.
                if (!isFirstDeltaAdded || i > 0)
                {
                    cumulativeTime += latLonPairStream.time_delta_ms[i];
                }
                // The four coordinate delta lists are indexed by i, so each must have at least as
                // many entries as time_delta_ms. Example: a delta of 1500000 becomes 0.0015
                // degrees.
                cumulativeLeftLatitude += latLonPairStream.latitude_left_delta_arcdeg_scale1E9[i] * ReverseIe9;
                cumulativeLeftLongitude += latLonPairStream.longitude_left_delta_arcdeg_scale1E9[i] * ReverseIe9;
                cumulativeRightLatitude += latLonPairStream.latitude_right_delta_arcdeg_scale1E9[i] * ReverseIe9;
                cumulativeRightLongitude += latLonPairStream.longitude_right_delta_arcdeg_scale1E9[i] * ReverseIe9;

                // Center and heading come from the running left and right coordinates at this
                // sample, not from the start values.
                var center = _centerPointCalculator.Calculate(cumulativeLeftLatitude, cumulativeLeftLongitude, cumulativeRightLatitude, cumulativeRightLongitude);
                var heading = _headingCalculator.Calculate(cumulativeLeftLatitude, cumulativeLeftLongitude, cumulativeRightLatitude, cumulativeRightLongitude);

                // These values are read from the latlon stream
                VariableNumber distance = null;
                VariableNumber elevation = null, pitch = null, roll = null, yaw = null, accuracy = null, verticalAccuracy = null, speed = null;
                DefinedTypeValue signalType = null;

                // Without a lat/lon stream, or with one that has no samples, every extra value
                // stays null and distance falls back to the calculator below.
                if (latLonStream != null && latLonStream.time_delta_ms.Any())
                {
                    // Reset for every pair sample, so this step's recorded distance is built only
                    // from the lat/lon samples consumed in this step.
                    var cumulativeDeltaDistance = 0.0;

                    // Consumes every lat/lon sample whose time is at or before the current pair
                    // time. Example: chunk start 10000 ms, pair deltas [0, 1000] and lat/lon
                    // deltas [0, 500, 1000]. Pair time 10000 consumes lat/lon sample 0 (10000) and
                    // stops at 10500. Pair time 11000 consumes sample 1 (10500) and stops at
                    // 11500.
                    while (latlonStreamIndex < latLonStream.time_delta_ms.Count)
                    {
                        // Index 0 contributes no time when its negative delta was already added to
                        // the lat/lon clock before the initial item.
                        var latLonTimeDelta = isFirstLatLonDeltaAdded && latlonStreamIndex == 0 ? 0 : latLonStream.time_delta_ms[latlonStreamIndex];
                        // The comparison is strictly greater-than, so a lat/lon sample at exactly
                        // the pair time is consumed. A later sample is left for the next pair
                        // sample.
                        if (cumulativeLatLonStreamTime + latLonTimeDelta > cumulativeTime)
                        {
                            break;
                        }

                        cumulativeLatLonStreamTime += latLonTimeDelta;

                        // Summed values: a list shorter than the cursor adds 0, so the value holds
                        // its last total instead of failing.
                        cumulativeElevationValue += latLonStream.elevation_delta_mm.Count > latlonStreamIndex ? latLonStream.elevation_delta_mm[latlonStreamIndex] : 0;
                        cumulativePitchValue += latLonStream.pitch_delta_arcdeg_scale10.Count > latlonStreamIndex ? latLonStream.pitch_delta_arcdeg_scale10[latlonStreamIndex] : 0;
                        cumulativeRollValue += latLonStream.roll_delta_arcdeg_scale10.Count > latlonStreamIndex ? latLonStream.roll_delta_arcdeg_scale10[latlonStreamIndex] : 0;
                        cumulativeYawValue += latLonStream.yaw_rate_delta_arcdeg_per_sec_scale10.Count > latlonStreamIndex ? latLonStream.yaw_rate_delta_arcdeg_per_sec_scale10[latlonStreamIndex] : 0;
                        // Replaced values: a list shorter than the cursor resets the value to the
                        // enum default, 0 or false, rather than keeping the previous sample.
                        signalTypeValue = latLonStream.differential_type.Count > latlonStreamIndex ? latLonStream.differential_type[latlonStreamIndex] : default(EDifferentialType);
                        // An entry equal to int.MinValue, or a missing entry, adds nothing to the
                        // running millimetre total.
                        cumulativeDistance += GetDeltaDistanceTraveled(deltaDistanceTraveled, latlonStreamIndex);
                        // The running total is added once for each lat/lon sample consumed in this
                        // step. Example: start 100 mm and deltas [50, 30]: consuming only sample 0
                        // gives 150 mm; consuming both in one step gives 150 + 180 = 330 mm,
                        // reported as 0.33 m.
                        cumulativeDeltaDistance += cumulativeDistance;
                        // Both accuracy lists are read as plain values per sample, not summed; the
                        // vertical list is used as is despite its delta name.
                        accuracyValue = latLonStream.accuracy.Count > latlonStreamIndex ? latLonStream.accuracy[latlonStreamIndex] : 0;
                        verticalAccuracyValue = latLonStream.vertical_accuracy_delta_mm.Count > latlonStreamIndex ? latLonStream.vertical_accuracy_delta_mm[latlonStreamIndex] : 0;
                        cumulativeSpeedValue += latLonStream.speed_delta_m_per_sec_scale1E3.Count > latlonStreamIndex ? latLonStream.speed_delta_m_per_sec_scale1E3[latlonStreamIndex] : 0;
                        inReverse = latLonStream.in_reverse.Count > latlonStreamIndex && latLonStream.in_reverse[latlonStreamIndex];
                        dataReason = latLonStream.epoch_reason.Count > latlonStreamIndex ? latLonStream.epoch_reason[latlonStreamIndex] : default(EDataEpochReason);

                        latlonStreamIndex++;
                    }

                    // Each extra is reported only when its source list is non-empty. If no lat/lon
                    // sample was consumed in this step, it repeats the carried value.
                    if (latLonStream.elevation_delta_mm.Any())
                    {
                        elevation = new VariableNumber(RepresentationInstanceList.vrElevation, KnownUnitOfMeasures.MillimeterUom, cumulativeElevationValue);
                    }

                    if (latLonStream.pitch_delta_arcdeg_scale10.Any())
                    {
                        // Pitch, roll and yaw are stored in tenths of a degree; for example, a
                        // total of 125 becomes 12.5 degrees.
                        pitch = new VariableNumber(RepresentationInstanceList.vrPitchAngle, KnownUnitOfMeasures.ArcDegreeUom, cumulativePitchValue * ReverseIe1);
                    }

                    if (latLonStream.roll_delta_arcdeg_scale10.Any())
                    {
                        roll = new VariableNumber(RepresentationInstanceList.vrRollAngle, KnownUnitOfMeasures.ArcDegreeUom, cumulativeRollValue * ReverseIe1);
                    }

                    if (latLonStream.yaw_rate_delta_arcdeg_per_sec_scale10.Any())
                    {
                        yaw = new VariableNumber(RepresentationInstanceList.vrYawRate, KnownUnitOfMeasures.ArcDegreePerSecondUom, cumulativeYawValue * ReverseIe1);
                    }
                    
                    if (latLonStream.differential_type.Any())
                    {
                        signalType = this._differentialTypeMapper.MapValue(signalTypeValue);
                    }
                    
                    // When this branch sets distance, it is reported in metres, and it is 0 m if
                    // no lat/lon sample was consumed in this step.
                    if (deltaDistanceTraveled != null && deltaDistanceTraveled.Any())
                    {
                        distance = VariableNumberConverter.Convert(GetValueInMeters(cumulativeDeltaDistance), RepresentationInstanceList.vrDistanceTraveled, KnownUnitOfMeasures.MeterUom);
                    }

                    if (latLonStream.accuracy.Any())
                    {
                        accuracy = new VariableNumber(RepresentationInstanceList.vrGPSAccuracy, KnownUnitOfMeasures.MillimeterUom, accuracyValue);
                    }

                    if (latLonStream.vertical_accuracy_delta_mm.Any())
                    {
                        verticalAccuracy = new VariableNumber(RepresentationInstanceList.vrGPSVerticalAccuracy, KnownUnitOfMeasures.MillimeterUom, verticalAccuracyValue);
                    }

                    if (latLonStream.speed_delta_m_per_sec_scale1E3.Any())
                    {
                        // Speed is stored in thousandths of a metre per second; for example, a
                        // total of 2500 becomes 2.5 m/s.
                        speed = new VariableNumber(RepresentationInstanceList.vrGPSSpeed, KnownUnitOfMeasures.MeterPerSecondUom, cumulativeSpeedValue * ReverseIe3);
                    }

                }

                // With no recorded distance, the distance is measured from the previous item's
                // center, or from the one passed in from the previous chunk, to this center.
                if (distance == null)
                {
                    distance = this._distanceCalculator.Calculate(previousCenter, center);
                }

                // SessionElapsedTime narrows the long clock with a cast, while SequenceNumber goes
                // through Convert.ToInt32, which throws instead of wrapping when the value is
                // outside the int range.
                var item = new RankItem(0)
                {
                    SessionElapsedTime = (int)cumulativeTime,
                    Left = CreatePoint(cumulativeLeftLongitude, cumulativeLeftLatitude),
                    Right = CreatePoint(cumulativeRightLongitude, cumulativeRightLatitude),
                    Center = center,
                    ImplementHeading = heading,
                    Distance = distance,
                    Elevation = elevation,
                    Pitch = pitch,
                    Roll = roll,
                    Yaw = yaw,
                    SignalType = signalType,
                    SequenceNumber = Convert.ToInt32(timeSpaceChunk.chunk_seq_num),
                    Accuracy = accuracy,
                    VerticalAccuracy = verticalAccuracy,
                    Reason = MapDataEpochReason(dataReason),
                    Speed = speed,
                    InReverse = inReverse,
                };

                yield return item;
                // The next sample's fallback distance is measured from this center.
                previousCenter = center;
            }
        }

        /// <summary>
        /// Safe indexed read of a distance delta: a missing index or an int.MinValue entry gives 0,
        /// so it never throws when the list is shorter than the cursor.
        /// </summary>
        private static int GetDeltaDistanceTraveled(List<int> deltaDistanceTraveled, int latlonStreamIndex)
        {
            if (deltaDistanceTraveled.Count > latlonStreamIndex)
            {
                if (deltaDistanceTraveled[latlonStreamIndex] == int.MinValue)
                {
                    return 0;
                }

                return deltaDistanceTraveled[latlonStreamIndex];
            }

            return 0;
        }

        /// <summary>
        /// Builds the start-position item from the pair stream's start coordinates and the lat/lon
        /// stream's start values. Distance is always 0 m, and each extra is set only when its delta
        /// list is non-empty.
        /// </summary>
        private RankItem CreateInitialRankItem(ProtoTimeSpaceChunk timeSpaceChunk, LatLonPairStream protoStream, LatLonStream latLonStream)
        {
            // The item's time is the chunk's session offset, moved back by a negative first pair
            // delta. This is the same shift the caller applies to its own clock.
            var sessionElapsedTime = (int)(timeSpaceChunk.delta_time_from_session_start ?? 0);
            if (protoStream.time_delta_ms.Count > 0 && protoStream.time_delta_ms[0] < 0)
            {
                sessionElapsedTime += protoStream.time_delta_ms[0];
            }

            // These values are read from the latlon stream
            VariableNumber elevation = null, pitch = null, roll = null, yaw = null, accuracy = null, verticalAccuracy = null, speed = null;
            DefinedTypeValue signalType = null;
            EDataEpochReason dataReason = EDataEpochReason.DER_NEW_LOCATION;
            var inReverse = false;

            if (latLonStream != null)
            {
                // The start signal type is used only when the per-sample list has entries, so
                // streams without differential data leave SignalType null.
                if (latLonStream.differential_type.Any())
                {
                    var signalTypeValue = latLonStream.start_differential_type ?? 0;
                    signalType = this._differentialTypeMapper.MapValue(signalTypeValue);
                }

                // Unlike the other extras, elevation also requires the time list to be non-empty.
                if (latLonStream.time_delta_ms.Any() && latLonStream.elevation_delta_mm.Any())
                {
                    var cumulativeElevationValue = latLonStream.start_elevation_mm ?? 0;
                    elevation = new VariableNumber(RepresentationInstanceList.vrElevation, KnownUnitOfMeasures.MillimeterUom, cumulativeElevationValue);
                }

                if (latLonStream.pitch_delta_arcdeg_scale10.Any())
                {
                    var cumulativePitchValue = latLonStream.start_pitch_arcdeg_scale10 ?? 0;
                    pitch = new VariableNumber(RepresentationInstanceList.vrPitchAngle, KnownUnitOfMeasures.ArcDegreeUom, cumulativePitchValue * ReverseIe1);
                }

                if (latLonStream.roll_delta_arcdeg_scale10.Any())
                {
                    var cumulativeRollValue = latLonStream.start_roll_arcdeg_scale10 ?? 0;
                    roll = new VariableNumber(RepresentationInstanceList.vrRollAngle, KnownUnitOfMeasures.ArcDegreeUom, cumulativeRollValue * ReverseIe1);
                }

                if (latLonStream.yaw_rate_delta_arcdeg_per_sec_scale10.Any())
                {
                    var cumulativeYawValue = latLonStream.start_yaw_rate_arcdeg_per_sec_scale10 ?? 0;
                    yaw = new VariableNumber(RepresentationInstanceList.vrYawRate, KnownUnitOfMeasures.ArcDegreePerSecondUom, cumulativeYawValue * ReverseIe1);
                }

                if (latLonStream.accuracy.Any())
                {
                    var cumulativeAccuracyValue = latLonStream.start_accuracy ?? 0;
                    accuracy = new VariableNumber(RepresentationInstanceList.vrGPSAccuracy, KnownUnitOfMeasures.MillimeterUom, cumulativeAccuracyValue);
                }

                if (latLonStream.vertical_accuracy_delta_mm.Any())
                {
                    var cumulativeVerticalAccuracyValue = latLonStream.start_vertical_accuracy_mm ?? 0;
                    verticalAccuracy = new VariableNumber(RepresentationInstanceList.vrGPSVerticalAccuracy, KnownUnitOfMeasures.MillimeterUom, cumulativeVerticalAccuracyValue);
                }

                // Without per-sample reasons the item keeps DER_NEW_LOCATION, even when a start
                // reason is present.
                if (latLonStream.epoch_reason.Any())
                {
                    dataReason = latLonStream.start_epoch_reason ?? 0;
                }

                if (latLonStream.speed_delta_m_per_sec_scale1E3.Any())
                {
                    var cumulativeSpeedValue = latLonStream.start_speed_m_per_sec_scale1E3 ?? 0;
                    speed = new VariableNumber(RepresentationInstanceList.vrGPSSpeed, KnownUnitOfMeasures.MeterPerSecondUom, cumulativeSpeedValue * ReverseIe3);
                }

                if (latLonStream.in_reverse.Any())
                {
                    inReverse = latLonStream.start_in_reverse ?? false;
                }
            }

            // The start item has no previous point, so its distance is fixed at 0 m instead of
            // going through the distance calculator.
            var item = new RankItem(0)
            {
                SessionElapsedTime = sessionElapsedTime,
                Center = this.GetCenterPoint(protoStream),
                Left = CreatePoint(protoStream.GetActualStartLeftLongitude(), protoStream.GetActualStartLeftLatitude()),
                Right = CreatePoint(protoStream.GetActualStartRightLongitude(), protoStream.GetActualStartRightLatitude()),
                ImplementHeading = this.CalculateHeading(protoStream),
                Distance = VariableNumberConverter.Convert(0, RepresentationInstanceList.vrDistanceTraveled, KnownUnitOfMeasures.MeterUom),
                Elevation = elevation,
                Pitch = pitch,
                Roll = roll,
                Yaw = yaw,
                SignalType = signalType,
                SequenceNumber = Convert.ToInt32(timeSpaceChunk.chunk_seq_num),
                Accuracy = accuracy,
                VerticalAccuracy = verticalAccuracy,
                Reason = MapDataEpochReason(dataReason),
                Speed = speed,
                InReverse = inReverse,
            };

            return item;
        }

        /// <summary>
        /// Center of the pair stream's start coordinates, used only for the initial item.
        /// </summary>
        private Point GetCenterPoint(LatLonPairStream protoStream)
        {
            var leftLat = protoStream.GetActualStartLeftLatitude();
            var leftLon = protoStream.GetActualStartLeftLongitude();
            var rightLat = protoStream.GetActualStartRightLatitude();
            var rightLon = protoStream.GetActualStartRightLongitude();
            return _centerPointCalculator.Calculate(leftLat, leftLon, rightLat, rightLon);
        }

        /// <summary>
        /// Argument order is longitude then latitude, matching the Point constructor; callers hold
        /// latitude first and must swap.
        /// </summary>
        private static Point CreatePoint(double longitude, double latitude)
        {
            var point = new Point(longitude, latitude);

            return point;
        }
     
        /// <summary>
        /// Heading of the pair stream's start coordinates, used only for the initial item.
        /// </summary>
        private VariableNumber CalculateHeading(LatLonPairStream protoStream)
        {
            var leftLat = protoStream.GetActualStartLeftLatitude();
            var leftLon = protoStream.GetActualStartLeftLongitude();
            var rightLat = protoStream.GetActualStartRightLatitude();
            var rightLon = protoStream.GetActualStartRightLongitude();
            return _headingCalculator.Calculate(leftLat, leftLon, rightLat, rightLon);
        }

        /// <summary>
        /// Allows the start item only for the first chunk, and only when all four start coordinates
        /// are present.
        /// </summary>
        private bool ShouldCreateInitialItem(LatLonPairStream latLonPairStream, bool hasPreviousChunk)
        {
            return !hasPreviousChunk &&
                   latLonPairStream.start_latitude_left_arcdeg_scale1E9.HasValue &&
                   latLonPairStream.start_longitude_left_arcdeg_scale1E9.HasValue &&
                   latLonPairStream.start_latitude_right_arcdeg_scale1E9.HasValue &&
                   latLonPairStream.start_longitude_right_arcdeg_scale1E9.HasValue;
        }

        /// <summary>
        /// Single-stream variant: requires start latitude, start longitude and start heading.
        /// CreateInitialRankItemForNoRank reads the latitude and longitude with .Value and relies
        /// on this check.
        /// </summary>
        private bool ShouldCreateInitialItem(LatLonStream latLonPairStream, bool hasPreviousChunk)
        {
            return !hasPreviousChunk &&
                   latLonPairStream.start_latitude_arcdeg_scale1E9.HasValue &&
                   latLonPairStream.start_longitude_arcdeg_scale1E9.HasValue &&
                   latLonPairStream.start_heading_arcdeg_scale10.HasValue;
        }

        /// <summary>
        /// Maps for GPS.
        /// </summary>
        /// <param name="rank">The rank.</param>
        /// <param name="timeSpaceChunks">The time space chunks.</param>
        /// <param name="gpsId">The gps id.</param>
        /// <returns>
        /// A list of RankItem
        /// </returns>
        public IEnumerable<RankItem> MapForGPS(Rank rank, IEnumerable<ProtoTimeSpaceChunk> timeSpaceChunks, uint? gpsId)
        {
            // Same chunk walk as Map, with the same flag and center carry-over, but each chunk
            // goes through the GPS selection logic.
            var hasPreviousChunk = false;
            Point previousCenter = null;
            foreach (var chunk in timeSpaceChunks)
            {
                foreach (var rankItem in this.MapRankItemsForChunkForGPS(rank.Id, chunk, hasPreviousChunk, previousCenter, gpsId))
                {
                    yield return rankItem;
                    previousCenter = rankItem.Center;
                }

                hasPreviousChunk = true;
            }
        }
        /// <summary>
        /// For each blob entry of this rank with a lat/lon or rank location type, maps either the
        /// pair stream or the chunk's default lat/lon stream, depending on whether a default stream
        /// was found.
        /// </summary>
        private IEnumerable<RankItem> MapRankItemsForChunkForGPS(long rankId, ProtoTimeSpaceChunk timeSpaceChunk, bool hasPreviousChunk, Point previousCenter, uint? gpsId)
        {
            if (timeSpaceChunk.streams_blob != null && timeSpaceChunk.streams_blob.Length >= 0)
            {
                var streamsBlob = ProtobufSerializer.Deserialize<ProtoStreamsBlob>(timeSpaceChunk.streams_blob);
                // Looked up once per chunk; this choice decides the branch for every matching
                // entry below.
                var latLonStream = this.GetDefaultLatLonStream(streamsBlob);
                for (var i = 0; i < streamsBlob.stream_id.Count; ++i)
                {
                    if (streamsBlob.stream_id[i] == rankId &&
                        (streamsBlob.stream_type[i] == E_STREAM_TYPE.ES_LAT_LON_STREAM ||
                        streamsBlob.stream_type[i] == E_STREAM_TYPE.ES_RANK_LOCATION_STREAM))
                    {
                        // With no default lat/lon stream, only rank location entries are mapped,
                        // through the pair path; lat/lon-type entries yield nothing.
                        if (latLonStream == null)
                        {
                            if (streamsBlob.stream_type[i] != E_STREAM_TYPE.ES_LAT_LON_STREAM)
                            {
                                var protoStream = ProtobufSerializer.Deserialize<LatLonPairStream>(streamsBlob.data_byte_array[i]);
                                foreach (var rankItem in this.MapRankItemsForLatLongStreamPair(timeSpaceChunk, hasPreviousChunk, protoStream, previousCenter, gpsId, streamsBlob))
                                {
                                    yield return rankItem;
                                }
                            }
                        }
                        else
                        {
                            // This branch maps the chunk's default lat/lon stream, not the bytes
                            // of entry i, so every matching entry maps that same stream again.
                            foreach (var rankItem in this.MapRankItemsForLatLongStreamPairForNoRank(timeSpaceChunk, hasPreviousChunk, previousCenter, latLonStream))
                            {
                                yield return rankItem;
                                previousCenter = rankItem.Center;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Maps a single-point lat/lon stream: absolute latitude, longitude and heading are rebuilt
        /// from start values and deltas. One item is produced for each time delta, plus a start
        /// item when ShouldCreateInitialItem allows it. Every non-empty per-sample list is indexed
        /// by i, so it must be at least as long as time_delta_ms.
        /// </summary>
        private IEnumerable<RankItem> MapRankItemsForLatLongStreamPairForNoRank(ProtoTimeSpaceChunk timeSpaceChunk, bool hasPreviousChunk, Point previousCenter, LatLonStream latLonStream)
        {
            var cumulativeTime = timeSpaceChunk.delta_time_from_session_start ?? 0;
            // Start coordinates are stored in 1E-9 degrees; a missing start value makes the
            // running coordinate begin at 0.
            var cumulativeLatitude = (latLonStream.start_latitude_arcdeg_scale1E9 ?? 0) * ReverseIe9;
            var cumulativeLongitude = (latLonStream.start_longitude_arcdeg_scale1E9 ?? 0) * ReverseIe9;
            // Heading is kept in degrees; for example, a start of 900 is 90.0 degrees, and a later
            // delta of -15 moves it to 88.5.
            var cumlativeHeading = (latLonStream.start_heading_arcdeg_scale10 ?? 0) * ReverseIe1;
            // Running distance in millimetres, starting from the stream's start distance and
            // increased by each delta.
            double cumulativeDistance = latLonStream.start_delta_distance_mm ?? 0;
            double cumulativeElevationValue = latLonStream.start_elevation_mm ?? 0;
            double cumulativePitchValue = latLonStream.start_pitch_arcdeg_scale10 ?? 0;
            double cumulativeRollValue = latLonStream.start_roll_arcdeg_scale10 ?? 0;
            double cumulativeYawValue = latLonStream.start_yaw_rate_arcdeg_per_sec_scale10 ?? 0;
            // Reason and reverse flag start from the stream's start values, then each sample
            // overwrites them when its list is present.
            EDataEpochReason dataReason = latLonStream.start_epoch_reason ?? 0;
            double cumulativeSpeedValue = latLonStream.start_speed_m_per_sec_scale1E3 ?? 0;
            var inReverse = latLonStream.start_in_reverse ?? false;
            var isFirstDeltaAdded = false;

            if (this.ShouldCreateInitialItem(latLonStream, hasPreviousChunk))
            {
                if (latLonStream.time_delta_ms.Count > 0 &&
                    latLonStream.time_delta_ms[0] < 0)
                {
                    // The negative first delta shifts the clock back to the start item's time; the
                    // flag keeps the loop from adding it again.
                    cumulativeTime += latLonStream.time_delta_ms[0];
                    isFirstDeltaAdded = true;
                }

                var initialRankItem = this.CreateInitialRankItemForNoRank(timeSpaceChunk, latLonStream);
                yield return initialRankItem;
                previousCenter = initialRankItem.Center;
            }

            // There should always be at least 1 element family in all of the streams of the pair stream
            for (var i = 0; i < latLonStream.time_delta_ms.Count; ++i)
            {
                if (!isFirstDeltaAdded || i > 0)
                {
                    cumulativeTime += latLonStream.time_delta_ms[i];
                }

                // Coordinates move only when both delta lists have entries; otherwise every item
                // repeats the start position.
                if (latLonStream.latitude_delta_arcdeg_scale1E9 != null && latLonStream.longitude_delta_arcdeg_scale1E9 != null &&
                    latLonStream.latitude_delta_arcdeg_scale1E9.Any() && latLonStream.longitude_delta_arcdeg_scale1E9.Any())
                {
                    cumulativeLatitude += latLonStream.latitude_delta_arcdeg_scale1E9[i] * ReverseIe9;
                    cumulativeLongitude += latLonStream.longitude_delta_arcdeg_scale1E9[i] * ReverseIe9;
                }

                VariableNumber elevation = null;
                if (latLonStream.elevation_delta_mm.Any())
                {
                    // Elevation, pitch, roll, yaw and speed are summed sample by sample, like the
                    // pair path, but read directly by index without a length check.
                    cumulativeElevationValue += latLonStream.elevation_delta_mm[i];
                    elevation = new VariableNumber(RepresentationInstanceList.vrElevation, KnownUnitOfMeasures.MillimeterUom, cumulativeElevationValue);
                }

                VariableNumber pitch = null;
                if (latLonStream.pitch_delta_arcdeg_scale10.Any())
                {
                    cumulativePitchValue += latLonStream.pitch_delta_arcdeg_scale10[i];
                    pitch = new VariableNumber(RepresentationInstanceList.vrPitchAngle, KnownUnitOfMeasures.ArcDegreeUom, cumulativePitchValue * ReverseIe1);
                }

                VariableNumber roll = null;
                if (latLonStream.roll_delta_arcdeg_scale10.Any())
                {
                    cumulativeRollValue += latLonStream.roll_delta_arcdeg_scale10[i];
                    roll = new VariableNumber(RepresentationInstanceList.vrRollAngle, KnownUnitOfMeasures.ArcDegreeUom, cumulativeRollValue * ReverseIe1);
                }

                VariableNumber yaw = null;
                if (latLonStream.yaw_rate_delta_arcdeg_per_sec_scale10.Any())
                {
                    cumulativeYawValue += latLonStream.yaw_rate_delta_arcdeg_per_sec_scale10[i];
                    yaw = new VariableNumber(RepresentationInstanceList.vrYawRate, KnownUnitOfMeasures.ArcDegreePerSecondUom, cumulativeYawValue * ReverseIe1);
                }

                DefinedTypeValue signalType = null;
                if (latLonStream.differential_type.Any())
                {
                    // The signal type is mapped from each sample's own value, not carried over as
                    // a running value.
                    signalType = this._differentialTypeMapper.MapValue(latLonStream.differential_type[i]);
                }
                
                var center = CreatePoint(cumulativeLongitude, cumulativeLatitude);

                VariableNumber distance = null;
                // The recorded distance is the running millimetre total in metres. Example: start
                // 0 and deltas [200, 300] give 0.2 m, then 0.5 m. Without recorded deltas, the
                // distance is measured from the previous center.
                if (latLonStream.delta_distance_delta_mm != null && latLonStream.delta_distance_delta_mm.Any())
                {
                    cumulativeDistance += GetDeltaDistanceTraveled(latLonStream.delta_distance_delta_mm, i);
                    distance = VariableNumberConverter.Convert(GetValueInMeters(cumulativeDistance), RepresentationInstanceList.vrDistanceTraveled, KnownUnitOfMeasures.MeterUom);
                }
                else
                {
                    distance = this._distanceCalculator.Calculate(previousCenter, center);
                }

                if (latLonStream.heading_delta_arcdeg_scale10 != null && latLonStream.heading_delta_arcdeg_scale10.Any())
                {
                    cumlativeHeading += latLonStream.heading_delta_arcdeg_scale10[i] * ReverseIe1;
                }

                VariableNumber accuracy = null;
                if (latLonStream.accuracy.Any())
                {
                    // Both accuracy lists are used per sample as plain millimetre values, not
                    // summed.
                    accuracy = new VariableNumber(RepresentationInstanceList.vrGPSAccuracy, KnownUnitOfMeasures.MillimeterUom, latLonStream.accuracy[i]);
                }

                VariableNumber verticalAccuracy = null;
                if (latLonStream.vertical_accuracy_delta_mm.Any())
                {
                    verticalAccuracy = new VariableNumber(RepresentationInstanceList.vrGPSVerticalAccuracy, KnownUnitOfMeasures.MillimeterUom, latLonStream.vertical_accuracy_delta_mm[i]);
                }

                if (latLonStream.epoch_reason.Any())
                {
                    dataReason = latLonStream.epoch_reason[i];
                }

                VariableNumber speed = null;
                if (latLonStream.speed_delta_m_per_sec_scale1E3.Any())
                {
                    cumulativeSpeedValue += latLonStream.speed_delta_m_per_sec_scale1E3[i];
                    speed = new VariableNumber(RepresentationInstanceList.vrGPSSpeed, KnownUnitOfMeasures.MeterPerSecondUom, cumulativeSpeedValue * ReverseIe3);
                }

                if (latLonStream.in_reverse.Any())
                {
                    inReverse = latLonStream.in_reverse[i];
                }

                // Unlike the pair path, Left and Right are not set, because a single-point stream
                // has only a center.
                var item = new RankItem(0)
                {
                    SessionElapsedTime = (int)cumulativeTime,
                    Center = center,
                    ImplementHeading = new VariableNumber(RepresentationInstanceList.vrHeading, KnownUnitOfMeasures.ArcDegreeUom, cumlativeHeading),
                    Distance = distance,
                    Elevation = elevation,
                    Pitch = pitch,
                    Roll = roll,
                    Yaw = yaw,
                    SignalType = signalType,
                    SequenceNumber = Convert.ToInt32(timeSpaceChunk.chunk_seq_num),
                    Accuracy = accuracy,
                    VerticalAccuracy = verticalAccuracy,
                    Reason = MapDataEpochReason(dataReason),
                    Speed = speed,
                    InReverse = inReverse
                };

                yield return item;
                previousCenter = center;
            }
        }

        /// <summary>
        /// Start item for a single-point stream. Center and heading come from the start values, and
        /// distance from start_delta_distance_mm in metres. Each extra is set from its start value
        /// only when its per-sample list is non-empty.
        /// </summary>
        private RankItem CreateInitialRankItemForNoRank(ProtoTimeSpaceChunk timeSpaceChunk, LatLonStream latLonStream)
        {
            // The start distance goes through GetValueInMeters; for example, -1200 mm gives 1.2 m.
            var distance = VariableNumberConverter.Convert(GetValueInMeters(latLonStream.start_delta_distance_mm ?? 0.0), RepresentationInstanceList.vrDistanceTraveled, KnownUnitOfMeasures.MeterUom);
            var sessionElapsedTime = (int)(timeSpaceChunk.delta_time_from_session_start ?? 0);
            if (latLonStream.time_delta_ms.Count > 0 && latLonStream.time_delta_ms[0] < 0)
            {
                sessionElapsedTime += latLonStream.time_delta_ms[0];
            }

            // These values are read from the latlon stream
            VariableNumber elevation = null, pitch = null, roll = null, yaw = null, accuracy = null, verticalAccuracy = null, speed = null;
            DefinedTypeValue signalType = null;
            EDataEpochReason dataReason = EDataEpochReason.DER_NEW_LOCATION;
            bool inReverse = false;

            if (latLonStream.time_delta_ms.Any() && latLonStream.elevation_delta_mm.Any())
            {
                var cumulativeElevationValue = latLonStream.start_elevation_mm ?? 0;
                elevation = new VariableNumber(RepresentationInstanceList.vrElevation, KnownUnitOfMeasures.MillimeterUom, cumulativeElevationValue);
            }

            if (latLonStream.pitch_delta_arcdeg_scale10.Any())
            {
                var cumulativePitchValue = latLonStream.start_pitch_arcdeg_scale10 ?? 0;
                pitch = new VariableNumber(RepresentationInstanceList.vrPitchAngle, KnownUnitOfMeasures.ArcDegreeUom, cumulativePitchValue * ReverseIe1);
            }

            if (latLonStream.roll_delta_arcdeg_scale10.Any())
            {
                var cumulativeRollValue = latLonStream.start_roll_arcdeg_scale10 ?? 0;
                roll = new VariableNumber(RepresentationInstanceList.vrRollAngle, KnownUnitOfMeasures.ArcDegreeUom, cumulativeRollValue * ReverseIe1);
            }

            if (latLonStream.yaw_rate_delta_arcdeg_per_sec_scale10.Any())
            {
                var cumulativeYawValue = latLonStream.start_yaw_rate_arcdeg_per_sec_scale10 ?? 0;
                yaw = new VariableNumber(RepresentationInstanceList.vrYawRate, KnownUnitOfMeasures.ArcDegreePerSecondUom, cumulativeYawValue * ReverseIe1);
            }

            if (latLonStream.differential_type.Any())
            {
                var signalTypeValue = latLonStream.start_differential_type ?? 0;
                signalType = this._differentialTypeMapper.MapValue(signalTypeValue);
            }

            if (latLonStream.accuracy.Any())
            {
                var cumulativeAccuracyValue = latLonStream.start_accuracy ?? 0;
                accuracy = new VariableNumber(RepresentationInstanceList.vrGPSAccuracy, KnownUnitOfMeasures.MillimeterUom, cumulativeAccuracyValue);
            }

            if (latLonStream.vertical_accuracy_delta_mm.Any())
            {
                var cumulativeVerticalAccuracyValue = latLonStream.start_vertical_accuracy_mm ?? 0;
                verticalAccuracy = new VariableNumber(RepresentationInstanceList.vrGPSVerticalAccuracy, KnownUnitOfMeasures.MillimeterUom, cumulativeVerticalAccuracyValue);
            }

            if (latLonStream.epoch_reason.Any())
            {
                dataReason = latLonStream.start_epoch_reason ?? 0;
            }

            if (latLonStream.speed_delta_m_per_sec_scale1E3.Any())
            {
                var cumulativeSpeedValue = latLonStream.start_speed_m_per_sec_scale1E3 ?? 0;
                speed = new VariableNumber(RepresentationInstanceList.vrGPSSpeed, KnownUnitOfMeasures.MeterPerSecondUom, cumulativeSpeedValue * ReverseIe3);
            }

            if (latLonStream.in_reverse.Any())
            {
                inReverse = latLonStream.start_in_reverse ?? false;
            }

            // The center reads start latitude and longitude with .Value, which is only guaranteed
            // by the ShouldCreateInitialItem check done before this call.
            var item = new RankItem(0)
            {
                SessionElapsedTime = sessionElapsedTime,
                Center = CreatePoint(latLonStream.start_longitude_arcdeg_scale1E9.Value * ReverseIe9, latLonStream.start_latitude_arcdeg_scale1E9.Value * ReverseIe9),
                ImplementHeading = new VariableNumber(RepresentationInstanceList.vrHeading, KnownUnitOfMeasures.ArcDegreeUom, latLonStream.start_heading_arcdeg_scale10.GetValueOrDefault() * ReverseIe1),
                Distance = distance,
                Elevation = elevation,
                Pitch = pitch,
                Roll = roll,
                Yaw = yaw,
                SequenceNumber = Convert.ToInt32(timeSpaceChunk.chunk_seq_num),
                SignalType = signalType,
                Accuracy = accuracy,
                VerticalAccuracy = verticalAccuracy,
                Reason = MapDataEpochReason(dataReason),
                Speed = speed,
                InReverse = inReverse
            };

            return item;
        }

        /// <summary>
        /// Maps only the new-location and workstate-change reasons explicitly.
        /// </summary>
        private DataReason MapDataEpochReason(EDataEpochReason dataEpochReason)
        {
            switch(dataEpochReason)
            {
                case EDataEpochReason.DER_NEW_LOCATION:
                    return DataReason.NewLocation;
                case EDataEpochReason.DER_INTERPOLATED_FOR_WORKSTATE_CHANGE:
                    return DataReason.WorkstateChange;
                // Any other reason is reported as a new location, so they cannot be told apart
                // after mapping.
                default:
                    return DataReason.NewLocation;
            }
        }

        /// <summary>
        /// Converts millimetres to metres as an absolute value; for example, 2500 gives 2.5 and
        /// -2500 also gives 2.5.
        /// </summary>
        private static double GetValueInMeters(double mmValue)
        {
            return Math.Abs(mmValue / 1000);
        }
    }
}
