/*
 * Builds an ADAPT TimeScope for one instant and registers it in the given catalog. A null date
 * returns null and leaves the catalog unchanged.
 */
using System;
using AgGateway.ADAPT.ApplicationDataModel.ADM;
using AgGateway.ADAPT.ApplicationDataModel.Common;
using RallaRia.CommonDataFramework.AdaptMapper.Extensions;

namespace RallaRia.CommonDataFramework.AdaptMapper.Export.Mappers
{
    public class TimeScopeMapper : ITimeScopeMapper
    {
        public TimeScope Map(DateTime? dateTime, Catalog catalog, DateContextEnum dateContext)
        {
            if (dateTime.HasValue)
                return Map(dateTime.Value, catalog, dateContext);
            return null;
        }

        public TimeScope Map(DateTime timeStamp, Catalog catalog, DateContextEnum dateContext)
        {
            // Both timestamps hold the same instant, so the scope spans zero time.
            var timeScope = new TimeScope
            {
                TimeStamp1 = timeStamp,
                TimeStamp2 = timeStamp,
                DateContext = dateContext
            };

            // Catalog must be non-null; a missing TimeScopes list is created here before the scope
            // is added.
            if (catalog.TimeScopes == null)
                catalog.TimeScopes = new System.Collections.Generic.List<TimeScope>();
            catalog.AddToCollection(timeScope);

            return timeScope;
        }
    }
}
