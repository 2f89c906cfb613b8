/*
 * Turns a sequence of HID modules into one event stream, dropping unusable records and flattening
 * each remaining module's events in input order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using RallaRia.CommonDataFramework.HidExtractor.Hid;
using RallaRia.CommonDataFramework.ObjectModel.Log;

namespace RallaRia.CommonDataFramework.HidExtractor.Import
{
    public class EventStreamMapper : IEventStreamMapper
    {
        private readonly IEventItemMapper _eventItemMapper;

        public EventStreamMapper() : this(new EventItemMapper())
        {
        }

        public EventStreamMapper(IEventItemMapper eventItemMapper)
        {
            _eventItemMapper = eventItemMapper;
        }

        public EventStream Map(IEnumerable<HidModule> hidModules)
        {
            // `DataItems` is a deferred query, so filtering and event mapping run again each time
            // the stream's items are enumerated.
            EventStream eventStream = new EventStream
            {
                DataItems = hidModules
                    .Where(FilterRecords)
                    .SelectMany(hm => _eventItemMapper.Map(hm))
            };

            return eventStream;
        }

        /// <summary>
        /// Rejects null modules and modules whose latitude and longitude are both 0 with an unset
        /// GMT date. A null coordinate does not compare equal to 0, so latitude null, longitude 0
        /// and an unset date keeps the record.
        /// </summary>
        private static bool FilterRecords(HidModule hidModule)
        {
            if (hidModule != null)
                return !(hidModule.Latitude == 0 && hidModule.Longitude == 0 &&
                         hidModule.CreationDateGmt == new DateTime());

            return false;
        }
    }
}
