/*
 * Turns a nullable Unix time in milliseconds into a UTC DateTime, and a missing value gives
 * default(DateTime) instead.
 */
using System;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.Import
{
    public static class UnixTimeConverter
    {
        public static DateTime Convert(long? unixTime)
        {
            if (!unixTime.HasValue)
                return new DateTime();
            var unixOrigin = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);
            return unixOrigin.AddMilliseconds(unixTime.Value);
        }

        public static DateTime Convert(ulong? unixTime)
        {
            if (unixTime.HasValue)
                return UnixTimeConverter.Convert((long)unixTime.Value);
            return new DateTime();
        }
    }
}
