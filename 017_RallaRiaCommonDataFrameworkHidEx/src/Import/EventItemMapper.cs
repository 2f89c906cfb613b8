/*
 * Expands one HID module into an ordered sequence of log events: forming start, wrap start, wrap
 * end, drop end, serial number, and a message event when the module has a comment. Every event
 * shares one identifier from the identifier mapper, and `MapEventItem` gives each the same
 * timestamp and a location. Measured values and text are attached as event attributes.
 */
using System;
using System.Collections.Generic;
using RallaRia.CommonDataFramework.HidExtractor.Hid;
using RallaRia.CommonDataFramework.ObjectModel.Log;
using RallaRia.Representation.RepresentationSystem;

namespace RallaRia.CommonDataFramework.HidExtractor.Import
{
    public class EventItemMapper : IEventItemMapper
    {
        private readonly IEventIdentifierMapper _eventIdentifierMapper;
        public EventItemMapper(IEventIdentifierMapper eventIdentifierMapper)
        {
            _eventIdentifierMapper = eventIdentifierMapper;
        }


        public EventItemMapper() : this(new EventIdentifierMapper())
        {
        }

        /// <summary>
        /// The method is an iterator, so the identifier is mapped only when enumeration starts and
        /// again on each new enumeration; with a random fallback identifier, two enumerations yield
        /// different identifiers. Five events are always yielded, a sixth only when Comment is
        /// non-empty.
        /// </summary>
        public IEnumerable<EventItem> Map(HidModule hidModule)
        {
            EventIdentifier eventIdentifier = _eventIdentifierMapper.Map(hidModule);

            yield return CreateFormingEvent(eventIdentifier, hidModule);
            yield return CreateWrapEvent(eventIdentifier, hidModule);
            yield return CreateEjectEvent(eventIdentifier, hidModule);
            yield return CreateDropEvent(eventIdentifier, hidModule);
            yield return CreateSerialNumberEvent(eventIdentifier, hidModule);

            if(!string.IsNullOrEmpty(hidModule.Comment))
                yield return CreateCommentEvent(eventIdentifier, hidModule);
        }

        private static EventItem CreateFormingEvent(EventIdentifier eventIdentifier, HidModule hidModule)
        {
            return MapEventItem(eventIdentifier, hidModule, EventType.round_module_forming_start);
        }

        /// <summary>
        /// The wrap-start event always gets an attribute with two lists, even when every value
        /// below is missing and both lists stay empty.
        /// </summary>
        private static EventItem CreateWrapEvent(EventIdentifier eventIdentifier, HidModule hidModule)
        {
            EventItem eventItem = MapEventItem(eventIdentifier, hidModule, EventType.round_module_wrap_start);

            eventItem.EventAttribute = new EventAttribute
            {
                VariableNumbers = new List<VariableNumber>(),
                StringParams = new List<StringParam>()
            };

            if (hidModule.BaleDiameter != null)
            {
                // Diameter is recorded in "cm", moisture in "prcnt" and area in "m2"; each value
                // is added only when the module has it.
                VariableNumber baleDiameter = new VariableNumber(RepresentationInstanceList.vrModuleDiameter.DomainId, "cm", hidModule.BaleDiameter.Value);
                eventItem.EventAttribute.VariableNumbers.Add(baleDiameter);
            }

            if (hidModule.Moisture != null)
            {
                VariableNumber moisture = new VariableNumber(RepresentationInstanceList.vrHarvestMoisture.DomainId, "prcnt", hidModule.Moisture.Value);
                eventItem.EventAttribute.VariableNumbers.Add(moisture);
            }

            if (hidModule.IncrementalArea != null)
            {
                VariableNumber area = new VariableNumber(RepresentationInstanceList.vrModuleArea.DomainId, "m2", hidModule.IncrementalArea.Value);
                eventItem.EventAttribute.VariableNumbers.Add(area);
            }

            if (!string.IsNullOrEmpty(hidModule.CropVariety))
            {
                eventItem.EventAttribute.StringParams.Add(new StringParam { Key = "crop_variety", Value = hidModule.CropVariety });
            }

            return eventItem;
        }

        /// <summary>
        /// Records the wrap-end event at the module location; the tag count is attached only when
        /// it is a non-empty string.
        /// </summary>
        private static EventItem CreateEjectEvent(EventIdentifier eventIdentifier, HidModule hidModule)
        {
            EventItem eventItem = MapEventItem(eventIdentifier, hidModule, EventType.round_module_wrap_end);

            if (!string.IsNullOrEmpty(hidModule.TagCount))
            {
                eventItem.EventAttribute = new EventAttribute
                {
                    StringParams = new List<StringParam>
                    {
                        new StringParam {Key = "tag_count", Value = hidModule.TagCount}
                    }
                };
            }

            return eventItem;
        }

        /// <summary>
        /// Uses the drop location when both drop coordinates exist; the weight is attached in "kg"
        /// only when present.
        /// </summary>
        private static EventItem CreateDropEvent(EventIdentifier eventIdentifier, HidModule hidModule)
        {
            EventItem eventItem = MapEventItem(eventIdentifier, hidModule, EventType.round_module_drop_end, true);

            if (hidModule.BaleWeight != null)
            {
                eventItem.EventAttribute = new EventAttribute
                {
                    VariableNumbers = new List<VariableNumber>
                    {
                        new VariableNumber(RepresentationInstanceList.vrModuleWeight.DomainId, "kg", hidModule.BaleWeight.Value)
                    }
                };
            }

            return eventItem;
        }

        /// <summary>
        /// Adds an attribute when ModuleId or SerialNumber is non-empty, adding a parameter only
        /// for each non-empty one. A placeholder value is kept as an empty string, so ModuleId "No
        /// Module ID" with SerialNumber "123" gives id "" and serial_number "123".
        /// </summary>
        private static EventItem CreateSerialNumberEvent(EventIdentifier eventIdentifier, HidModule hidModule)
        {
            EventItem eventItem = MapEventItem(eventIdentifier, hidModule, EventType.round_module_serial_number, true);

            if (!string.IsNullOrEmpty(hidModule.ModuleId) || !string.IsNullOrEmpty(hidModule.SerialNumber))
            {
                EventAttribute eventAttribute = new EventAttribute
                {
                    StringParams = new List<StringParam>()
                };

                if (!string.IsNullOrEmpty(hidModule.ModuleId))
                {
                    eventAttribute.StringParams.Add(new StringParam
                    {
                        Key = "id",
                        Value = hidModule.ModuleId == "No Module ID" ? "" : hidModule.ModuleId
                    });
                }

                if (!string.IsNullOrEmpty(hidModule.SerialNumber))
                {
                    eventAttribute.StringParams.Add(new StringParam
                    {
                        Key = "serial_number",
                        Value = hidModule.SerialNumber == "No SN" ? "" : hidModule.SerialNumber
                    });
                }

                eventItem.EventAttribute = eventAttribute;
            }

            return eventItem;
        }

        /// <summary>
        /// Attaches the comment as a message parameter at the drop location when available,
        /// otherwise the module location.
        /// </summary>
        private static EventItem CreateCommentEvent(EventIdentifier eventIdentifier, HidModule hidModule)
        {
            EventItem eventItem = MapEventItem(eventIdentifier, hidModule, EventType.message, true);

            if (!string.IsNullOrEmpty(hidModule.Comment))
            {
                eventItem.EventAttribute = new EventAttribute
                {
                    StringParams = new List<StringParam>
                    {
                        new StringParam {Key = "comment", Value = hidModule.Comment}
                    }
                };
            }

            return eventItem;
        }

        /// <summary>
        /// Builds the common part of each event: type, identifier list and a timestamp also used as
        /// the GPS timestamp.
        /// </summary>
        private static EventItem MapEventItem(EventIdentifier eventIdentifier, HidModule hidModule,
            EventType etModuleFormingStart, bool useDropLocation = false)
        {
            // The GMT creation date is used only when it is set and its year is 2000 or later; a
            // GMT date of 1970-01-01, for example, falls back to the local creation date.
            DateTime date = hidModule.CreationDateGmt != default(DateTime) && hidModule.CreationDateGmt.Year >= 2000 ? hidModule.CreationDateGmt : hidModule.CreationDateLocal;

            EventItem eventItem = new EventItem()
            {
                EventType = etModuleFormingStart,
                TimeStamp = date,
                GPSTimeStamp =  date,
                EventIdentifiers = new List<EventIdentifier> { eventIdentifier }
            };

            // Drop coordinates are used only when requested and both are present; otherwise the
            // module coordinates are used, with a missing one becoming 0.
            if (useDropLocation && hidModule.DropLongitude != null && hidModule.DropLatitude != null)
            {
            
                eventItem.Latitude = hidModule.DropLatitude.Value;
                eventItem.Longitude = hidModule.DropLongitude.Value;
            }
            else
            {
                eventItem.Longitude = hidModule.Longitude ?? 0;
                eventItem.Latitude = hidModule.Latitude ?? 0;
            }

            return eventItem;
        }

    }
}
