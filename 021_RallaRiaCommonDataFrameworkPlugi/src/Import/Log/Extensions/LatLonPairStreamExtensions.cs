/*
 * Converts the fixed-point coordinates of a lat/lon pair stream's starting left and right edge
 * points into decimal degrees. Each stored value is in billionths of an arc degree.
 */
using System.Collections.Generic;
using RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Models.Protobuf.timespacechunks;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.Import.Log.Extensions
{
    public static class LatLonPairStreamExtensions
    {
        public static double GetActualStartLeftLatitude(this LatLonPairStream stream)
        {
            // A missing value becomes 0.0 degrees. For example, 47123456789 × 1e-9 gives
            // 47.123456789°.
            return stream.start_latitude_left_arcdeg_scale1E9.GetValueOrDefault() * 1e-9;
        }

        public static double GetActualStartLeftLongitude(this LatLonPairStream stream)
        {
            return stream.start_longitude_left_arcdeg_scale1E9.GetValueOrDefault() * 1e-9;
        }

        public static double GetActualStartRightLatitude(this LatLonPairStream stream)
        {
            return stream.start_latitude_right_arcdeg_scale1E9.GetValueOrDefault() * 1e-9;
        }

        public static double GetActualStartRightLongitude(this LatLonPairStream stream)
        {
            return stream.start_longitude_right_arcdeg_scale1E9.GetValueOrDefault() * 1e-9;
        }
    }
}
