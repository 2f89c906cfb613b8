/*
 * Degree and radian conversion helpers shared by the spatial calculators; for example, 180 degrees
 * becomes π radians and π radians becomes 180 degrees.
 */
using System;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.Import.Log.Spatial
{
    // http://www.movable-type.co.uk/scripts/latlong.html
    public static class SpatialConverter
    {
        public static double ConverToRadians(double degrees)
        {
            return degrees*(Math.PI/180);
        }

        public static double ConverToDegrees(double radians)
        {
            return radians*(180/Math.PI);
        }
    }
}
