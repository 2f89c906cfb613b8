/*
 * Expands protobuf time-space chunks into a lazy sequence of object-model event items. Map
 * resolves the harvest crop variety once from the session context. For each chunk it then
 * deserializes the streams blob, finds the event stream, and walks its events in order, adding up
 * time deltas from the chunk's offset from session start. Each event becomes an EventItem whose
 * attribute comes from its blob data: decoded as key/value parameters when possible, otherwise
 * kept as a raw blob. The variety is added as a string parameter on EHD events.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.Import.Converters;
using RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Models.Protobuf.common;
using RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Models.Protobuf.masterdata;
using RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Models.Protobuf.session;
using RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Models.Protobuf.timespacechunks;
using RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Serializers;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.Import.Log
{
    public class EventItemMapper : IEventItemMapper
    {
        /// <summary>
        /// This is an iterator, so the variety lookup and all deserialization run only when the
        /// result is enumerated, not when Map is called.
        /// </summary>
        public IEnumerable<ObjectModel.Log.EventItem> Map(IEnumerable<ProtoTimeSpaceChunk> timeSpaceChunks, ProtoSessionContext sessionContext)
        {
            var cropVariety = GetCropVariety(sessionContext);

            foreach (var spaceChunk in timeSpaceChunks)
            {
                // Each chunk's streams_blob is deserialized separately, and a chunk with no event
                // stream adds no items.
                var blob = ProtobufSerializer.Deserialize<ProtoStreamsBlob>(spaceChunk.streams_blob);

                foreach (var eventItem in MapEventItemsForBlob(blob, spaceChunk, cropVariety))
                {
                    yield return eventItem;
                }
            }
        }

        private IEnumerable<ObjectModel.Log.EventItem> MapEventItemsForBlob(ProtoStreamsBlob blob, ProtoTimeSpaceChunk currentChunk, Variety variety)
        {
            // stream_type and data_byte_array are read as parallel lists, so the position found in
            // stream_type picks the payload in data_byte_array.
            var firstOrDefault = blob.stream_type.FirstOrDefault(b => b == E_STREAM_TYPE.ES_EVENT_STREAM);
            var index = blob.stream_type.IndexOf(firstOrDefault);
            if (index == -1) yield break;

            var eventStream = ProtobufSerializer.Deserialize<EventStream>(blob.data_byte_array[index]);

            foreach (var item in MapEventItemsForStream(eventStream, currentChunk, variety))
            {
                yield return item;
            }
        }

        private IEnumerable<ObjectModel.Log.EventItem> MapEventItemsForStream(EventStream eventStream, ProtoTimeSpaceChunk currentChunk, Variety variety)
        {
            // Timing starts from the chunk's offset (0 when absent), and each delta is added
            // before its event is emitted. For example, offset 1000 with deltas 50 and 20 gives
            // 1050 and then 1070.
            var cumulativeTime = currentChunk.delta_time_from_session_start ?? 0;
            
            // The loop count comes from time_delta_ms, and event_data is indexed at the same
            // position, so the two lists are paired by index.
            for (var i = 0; i < eventStream.time_delta_ms.Count; i++)
            {
                cumulativeTime += eventStream.time_delta_ms[i];

                var protoGenericEvent = eventStream.event_data[i];

                yield return CreateEventItem(cumulativeTime, protoGenericEvent, variety);
            }
        }

        private ObjectModel.Log.EventItem CreateEventItem(long cumulativeTime, ProtoGenericEvent protoGenericEvent, Variety variety)
        {
            // SessionElapsedTime is the cumulative millisecond count narrowed to int.
            // EventTypeGuid is set only when event_type_guid parses as a Guid.
            var eventItem = new ObjectModel.Log.EventItem(0)
            {
                EventIdentifiers = GetEventIdentifiers(protoGenericEvent.identifiers),
                EventType = GetEventType(protoGenericEvent.event_type, protoGenericEvent.event_type_guid),
                GPSTimeStamp = protoGenericEvent.GPS_timestamp.HasValue ? UnixTimeConverter.Convert(protoGenericEvent.GPS_timestamp) : (DateTime?)null,
                Latitude = protoGenericEvent.location?.latitude_arcdeg,
                Longitude = protoGenericEvent.location?.longitude_arcdeg,
                SessionElapsedTime = (int)cumulativeTime,
                TimeStamp = protoGenericEvent.timestamp.HasValue ? UnixTimeConverter.Convert(protoGenericEvent.timestamp) : (DateTime?)null,
                EventTypeGuid = Guid.TryParse(protoGenericEvent.event_type_guid, out Guid guid) ? guid : (Guid?)null,
            };

            // This is assigned after the initializer because attribute mapping depends on the
            // EventType resolved above.
            eventItem.EventAttribute = MapEventAttribute(protoGenericEvent.blob_data, eventItem.EventType, variety);

            return eventItem;
        }

        /// <summary>
        /// A null blob gives no attribute. A blob that fails to decode falls back to a single raw
        /// BlobParam. Otherwise each list is built: numeric and defined-type entries without a rep
        /// id are skipped, and an absent list becomes an empty one.
        /// </summary>
        private ObjectModel.Log.EventAttribute MapEventAttribute(byte[] blobData, ObjectModel.Log.EventType eventItemEventType, Variety variety)
        {
            if (blobData == null)
                return null;

            ProtoKeyValuePairData protoKeyValuePairData = GetBlobData(blobData);
            if(protoKeyValuePairData == null)
            {
                return MapBlobData(blobData, eventItemEventType);
            }

            return new ObjectModel.Log.EventAttribute
            {
                VariableNumbers = (protoKeyValuePairData.numeric_params?.Where(n => n?.rep_id != null)?.Select(n => new Representation.RepresentationSystem.VariableNumber(n.rep_id.Value, n.uom, n.value.Value))?.ToList()) ?? new List<Representation.RepresentationSystem.VariableNumber>(),
                DefinedTypeValues = (protoKeyValuePairData.dt_params?.Where(n => n?.dt_rep_id != null)?.Select(n => new Representation.RepresentationSystem.DefinedTypeValue(n.dt_rep_id.Value, n.dt_instance_id.Value))?.ToList()) ?? new List<Representation.RepresentationSystem.DefinedTypeValue>(),
                StringParams = MapStringParams(protoKeyValuePairData, variety, eventItemEventType).ToList(),
                BlobParams = protoKeyValuePairData.blob_params?.Select(CreateBlobParam)?.ToList() ?? new List<ObjectModel.Log.BlobParam>()
            };
        }

        /// <summary>
        /// Yields the mapped string params. For EHD_Event only, it then appends a crop_variety
        /// entry with the variety's crop name when a variety was found. A null string_params yields
        /// nothing, not even that entry.
        /// </summary>
        private IEnumerable<ObjectModel.Log.StringParam> MapStringParams(ProtoKeyValuePairData protoKeyValuePairData, Variety variety, ObjectModel.Log.EventType eventItemEventType)
        {
            if (protoKeyValuePairData.string_params == null)
                yield break;

            foreach (var protoStringParam in protoKeyValuePairData.string_params.Select(CreateStringParam))
                yield return protoStringParam;

            if (eventItemEventType != ObjectModel.Log.EventType.EHD_Event)
                yield break;

            if(variety != null)
            {
                yield return new ObjectModel.Log.StringParam
                {
                    Key = "crop_variety",
                    Value = variety.crop_input.entity.name
                };
            }
        }

        /// <summary>
        /// The key is the event type's enum name, so a blob on an EHD_Event is stored under the key
        /// EHD_Event.
        /// </summary>
        private static ObjectModel.Log.EventAttribute MapBlobData(byte[] blobData, ObjectModel.Log.EventType eventItemEventType)
        {
            return new ObjectModel.Log.EventAttribute
            {
                BlobParams = new List<ObjectModel.Log.BlobParam>
                {
                    new ObjectModel.Log.BlobParam {Key = eventItemEventType.ToString(), Value = blobData}
                }
            };
        }

        /// <summary>
        /// Any deserialization exception is swallowed and returned as null, which sends
        /// MapEventAttribute to the raw-blob fallback.
        /// </summary>
        private static ProtoKeyValuePairData GetBlobData(byte[] blobData)
        {
            try
            {
                return ProtobufSerializer.Deserialize<ProtoKeyValuePairData>(blobData);
            }
            catch (Exception)
            {
                return null;
            }
        }

        private static ObjectModel.Log.BlobParam CreateBlobParam(ProtoBinaryParam b)
        {
            return new ObjectModel.Log.BlobParam
            {
                Key = b.key,
                Value = b.blob
            };
        }

        private static ObjectModel.Log.StringParam CreateStringParam(ProtoStringParam x)
        {
            return new ObjectModel.Log.StringParam
            {
                Key = x.key,
                Value = x.text
            };
        }

        /// <summary>
        /// Each proto identifier becomes one EventIdentifier. Its type is converted by name and its
        /// value is carried over unchanged.
        /// </summary>
        private IEnumerable<ObjectModel.Log.EventIdentifier> GetEventIdentifiers(List<ProtoEventIdentifier> protoEventIdentifiers)
        {
            var eventIdentifiers = new List<ObjectModel.Log.EventIdentifier>();
            foreach (var protoEventIdentifier in protoEventIdentifiers)
            {
                eventIdentifiers.Add(new ObjectModel.Log.EventIdentifier()
                {
                    EventIdentifierType = MapEventIdentifierType(protoEventIdentifier.identifier_type),
                    EventIdentifierValue = protoEventIdentifier.identifier_value
                });
            }

            return eventIdentifiers;
        }

        /// <summary>
        /// Custom events are resolved from their GUID string through CustomEventTypesConverter, and
        /// a missing type gives Undefined. Any other value is matched by member name, so
        /// ObjectModel.Log.EventType needs a member with the same name or Enum.Parse throws.
        /// </summary>
        private ObjectModel.Log.EventType GetEventType(EEventType? eEventType, string eventTypeGuid)
        {
            if(eEventType == EEventType.ET_CUSTOM_EVENT)
                return CustomEventTypesConverter.GetCustomEventType(eventTypeGuid);

            if (eEventType == null)
                return ObjectModel.Log.EventType.Undefined;

            return (ObjectModel.Log.EventType)Enum.Parse(typeof(ObjectModel.Log.EventType), eEventType.Value.ToString());
        }

        /// <summary>
        /// Takes the first harvesting product allocation and its first crop input map entry, then
        /// finds the reference variety whose crop input erid matches that entry. Returns null when
        /// either step finds nothing.
        /// </summary>
        private static Variety GetCropVariety(ProtoSessionContext sessionContext)
        {
            var cropInputIdMapEntry = sessionContext.operations_context?.prod_alloc?.Where(x => x.working_function_type == EWorkingFunctionType.WF_HARVESTING)?.FirstOrDefault() // story comments 26 & 27: Is this TaskdataDocument a HarvestTaskdataDocument? If so, can assume one ProductAllocation.
                ?.crop_input_id_map?.FirstOrDefault(); // story comments 28 & 29: Does ReferenceDataContext for HarvestTaskdataDocument reference a harvested product? If so, can assume one CropInputIDMapEntry and one Variety.

            if (cropInputIdMapEntry != null)
            {
                return sessionContext.reference_data_context?.variety
                    ?.FirstOrDefault(x => x != null // story comment 18: If software is incapable of determining the crop name for the EventItem, DataItems SHOULD be processed rather than rejected.
                                          && x.crop_input.entity.erid == cropInputIdMapEntry.crop_input_erid);
            }

            return null;
        }

        /// <summary>
        /// Matched by member name, ignoring case. A null or unmatched type becomes Undefined
        /// instead of throwing.
        /// </summary>
        private static ObjectModel.Log.EventIdentifierType MapEventIdentifierType(EEventIdentifierType? protoEventIdentifierType)
        {
            if (protoEventIdentifierType == null)
                return ObjectModel.Log.EventIdentifierType.Undefined;

            if (!Enum.TryParse(protoEventIdentifierType.Value.ToString(), true, out ObjectModel.Log.EventIdentifierType eventIdentifierType))
                return ObjectModel.Log.EventIdentifierType.Undefined;

            return eventIdentifierType;
        }
    }
}
