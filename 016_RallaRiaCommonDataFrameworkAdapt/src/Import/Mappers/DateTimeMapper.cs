/*
 * Picks one timestamp from ADAPT time scopes for a requested date context. Each matching scope
 * resolves to the later of its two stamps, and the list overload returns the latest of those
 * results.
 */
namespace RallaRia.CommonDataFramework.AdaptMapper.Import.Mappers
{
    using AgGateway.ADAPT.ApplicationDataModel.Common;
    using System;
    using System.Collections.Generic;
    using System.Linq;

    public class DateTimeMapper : IDateTimeMapper
    {
        public DateTime? Map(List<TimeScope> timeScopes, DateContextEnum dateContext)
        {
            // Scopes of another context, or with neither stamp set, drop out here; if none remain
            // the result is null.
            var validDateTimes = timeScopes.Select(t => this.Map(t, dateContext)).Where(x => x.HasValue).ToList();
            return validDateTimes.Any() ? ((validDateTimes.Count() > 1) ? validDateTimes.Max() : validDateTimes.First()) : (DateTime?)null;
        }

        public DateTime? Map(TimeScope timeStamp, DateContextEnum dateContext)
        {
            if (timeStamp.DateContext != dateContext)
            {
                return null;
            }

            DateTime? date1 = timeStamp.TimeStamp1, date2 = timeStamp.TimeStamp2;
            if (date1 == null && date2 == null)
            {
                return null;
            }

            if (date2 == null)
            {
                return date1;
            }

            if (date1 == null)
            {
                return date2;
            }

            // With both stamps set the later one wins, and equal stamps return TimeStamp2.
            return date1 > date2 ? date1 : date2;
        }
    }
}
