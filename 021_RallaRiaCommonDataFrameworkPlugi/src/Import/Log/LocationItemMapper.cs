using System.Collections.Generic;
using System.Linq;
using RallaRia.CommonDataFramework.ObjectModel.Log;
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Models.Protobuf.timespacechunks;
using RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Serializers;
using RallaRia.Representation.RepresentationSystem;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.Import.Log
{
    /// <summary>
    /// Decodes a GPS unit's lat/lon streams (those of its id in each chunk) into location items: the
    /// start values, then each sample's deltas added on, times from the session start.
    /// </summary>
    public class LocationItemMapper : ILocationItemMapper
    {
        private readonly IDifferentialTypeMapper _differentialTypeMapper;

        public LocationItemMapper() : this(new DifferentialTypeMapper()) { }

        public LocationItemMapper(IDifferentialTypeMapper differentialTypeMapper)
        {
            _differentialTypeMapper = differentialTypeMapper;
        }

        public IEnumerable<LocationItem> Map(GPS gps, IEnumerable<ProtoTimeSpaceChunk> timeSpaceChunks)
        {
            foreach (var chunk in timeSpaceChunks ?? Enumerable.Empty<ProtoTimeSpaceChunk>())
            {
                var blob = ProtobufSerializer.Deserialize<ProtoStreamsBlob>(chunk.streams_blob);
                // Bounded by both lists so that mismatched stream_id and stream_type lengths never
                // index past either end.
                for (var i = 0; i < blob.stream_id.Count && i < blob.stream_type.Count; i++)
                {
                    // Only lat/lon streams whose id equals this GPS unit's id are decoded; all
                    // others in the chunk are ignored.
                    if (blob.stream_type[i] != E_STREAM_TYPE.ES_LAT_LON_STREAM || blob.stream_id[i] != gps.Id)
                    {
                        continue;
                    }
                    // A chunk without a start offset counts from 0. data_byte_array is read with
                    // the same index as the id and type lists.
                    foreach (var item in Map(chunk.delta_time_from_session_start ?? 0, ProtobufSerializer.Deserialize<LatLonStream>(blob.data_byte_array[i])))
                    {
                        yield return item;
                    }
                }
            }
        }

        private IEnumerable<LocationItem> Map(long time, LatLonStream stream)
        {
            // Absent start values default to 0, so later deltas are added to 0.
            long latitude = stream.start_latitude_arcdeg_scale1E9 ?? 0, longitude = stream.start_longitude_arcdeg_scale1E9 ?? 0;
            long elevation = stream.start_elevation_mm ?? 0;
            var differentialType = stream.start_differential_type;
            // The start point is emitted only when both start latitude and longitude are present.
            if (stream.start_latitude_arcdeg_scale1E9.HasValue && stream.start_longitude_arcdeg_scale1E9.HasValue)
            {
                yield return Create(time, latitude, longitude, elevation, differentialType);
            }
            for (var i = 0; i < stream.time_delta_ms.Count; i++)
            {
                // Deltas accumulate: with a chunk start of 1000 ms and time deltas 200, 200, the
                // samples fall at 1200 and 1400 ms.
                time += stream.time_delta_ms[i];
                // A delta list shorter than time_delta_ms adds 0 for the missing samples, and the
                // differential type keeps its last value.
                latitude += i < stream.latitude_delta_arcdeg_scale1E9.Count ? stream.latitude_delta_arcdeg_scale1E9[i] : 0;
                longitude += i < stream.longitude_delta_arcdeg_scale1E9.Count ? stream.longitude_delta_arcdeg_scale1E9[i] : 0;
                elevation += i < stream.elevation_delta_mm.Count ? stream.elevation_delta_mm[i] : 0;
                if (i < stream.differential_type.Count) differentialType = stream.differential_type[i];
                yield return Create(time, latitude, longitude, elevation, differentialType);
            }
        }

        private LocationItem Create(long time, long latitude, long longitude, long elevationMm, CardModel.Models.Protobuf.session.EDifferentialType? differentialType)
        {
            return new LocationItem(time)
            {
                Location = new SpatialLocation
                {
                    Point = new Point(longitude * 1e-9, latitude * 1e-9),
                    Elevation = new VariableNumber(RepresentationInstanceList.vrElevation, KnownUnitOfMeasures.MillimeterUom, elevationMm)
                },
                DifferentialType = _differentialTypeMapper.Map(differentialType)
            };
        }
    }
}
