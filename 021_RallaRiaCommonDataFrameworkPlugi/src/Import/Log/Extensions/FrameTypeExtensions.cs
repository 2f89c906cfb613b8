/*
 * Converts a nullable protobuf frame type into the CDF FrameType. A missing value maps to
 * Undefined, and each of the three known protobuf values maps to its counterpart.
 */
using System;
using RallaRia.CommonDataFramework.ObjectModel.Log;
using RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Models.Protobuf.session;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.Import.Log.Extensions
{
    public static class FrameTypeExtensions
    {
        public static FrameType ToCdf(this EFrameType? frameType)
        {
            if (!frameType.HasValue)
            {
                return FrameType.Undefined;
            }

            if (frameType != null)
            {
                switch (frameType.GetValueOrDefault())
                {
                    case EFrameType.FT_UNDEFINED:
                        return FrameType.Undefined;
                    case EFrameType.FT_MACHINE:
                        return FrameType.Machine;
                    case EFrameType.FT_IMPLEMENT:
                        return FrameType.Implement;
                }
            }

            // Reached only for values outside the three handled cases, so a newly added protobuf
            // frame type throws here until a case is added.
            throw new ArgumentOutOfRangeException(nameof(frameType));
        }
    }
}
