/*
 * Gives the current UTC time as whole milliseconds since the Unix epoch; the cast to long drops
 * any fractional millisecond.
 */
using System;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.Utilities
{
    public static class UnixTime
    {
        #region Public Methods

        public static long ReturnUnixMs()
        {
            var start = new DateTime(1970, 1, 1, 0, 0, 0);
            var diff = DateTime.UtcNow.Subtract(start);

            return (long)diff.TotalMilliseconds;
        }

        #endregion
    }
}
