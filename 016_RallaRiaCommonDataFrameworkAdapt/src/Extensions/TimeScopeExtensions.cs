/*
 * Picks the latest modification time from a set of time scopes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using AgGateway.ADAPT.ApplicationDataModel.Common;

namespace RallaRia.CommonDataFramework.AdaptMapper.Extensions
{
    public static class TimeScopeExtensions
    {
        public static DateTime GetLastModified(this IEnumerable<TimeScope> timeScopes)
        {
            // Null input, or input with no Modified scope, falls back to today's local date at
            // midnight.
            if (timeScopes == null || !timeScopes.Any(x => x.DateContext == DateContextEnum.Modified))
            {
                return DateTime.Today;
            }

            // Only Modified scopes count, and a scope with no TimeStamp1 counts as
            // DateTime.MinValue. If no Modified scope has a timestamp, the result is MinValue
            // rather than today.
            return timeScopes.Where(x => x.DateContext == DateContextEnum.Modified).Max(x => x.TimeStamp1 ?? DateTime.MinValue);
        }
    }
}
