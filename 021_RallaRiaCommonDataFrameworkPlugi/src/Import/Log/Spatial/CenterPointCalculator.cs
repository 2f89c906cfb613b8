/*
 * Computes the great-circle midpoint of two latitude/longitude positions given in degrees and
 * returns it as a Point, converting to radians and back through SpatialConverter.
 */
using System;
using RallaRia.CommonDataFramework.ObjectModel.Setup;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.Import.Log.Spatial
{
    public class CenterPointCalculator : ICenterPointCalculator
    {
        // http://www.movable-type.co.uk/scripts/latlong.html
        // http://mathforum.org/library/drmath/view/55417.html
        public Point Calculate(double leftLatitude, double leftLongitude, double rightLatitude, double rightLongitude)
        {
            var leftLatitudeRadians = SpatialConverter.ConverToRadians(leftLatitude);
            var leftLongitudeRadians = SpatialConverter.ConverToRadians(leftLongitude);
            var rightLatitudeRadians = SpatialConverter.ConverToRadians(rightLatitude);
            var rightLongitudeRadians = SpatialConverter.ConverToRadians(rightLongitude);

            var cosRightLatRadiansCosDeltaLong = Math.Cos(rightLatitudeRadians) * Math.Cos(rightLongitudeRadians - leftLongitudeRadians);
            var cosRightLatRadiansSinDeltaLong = Math.Cos(rightLatitudeRadians) * Math.Sin(rightLongitudeRadians - leftLongitudeRadians);

            // centerLat holds the length of the summed horizontal projection, not a latitude;
            // centerLong below turns it into the midpoint latitude in radians, and that value
            // becomes centerLatitude.
            var centerLat = Math.Sqrt(Math.Pow(Math.Cos(leftLatitudeRadians) + cosRightLatRadiansCosDeltaLong, 2) + Math.Pow(cosRightLatRadiansSinDeltaLong, 2));
            var centerLong = Math.Atan2(Math.Sin(leftLatitudeRadians) + Math.Sin(rightLatitudeRadians), centerLat);
            var centerLongitudeRadians = leftLongitudeRadians + Math.Atan2(cosRightLatRadiansSinDeltaLong, Math.Cos(leftLatitudeRadians) + cosRightLatRadiansCosDeltaLong);

            var centerLatitude = SpatialConverter.ConverToDegrees(centerLong);
            var centerLongitude = SpatialConverter.ConverToDegrees(centerLongitudeRadians);

            // Longitude is passed before latitude. Example: (0,0) and (0,90) give a cosine term of
            // 0 and a sine term of 1, so centerLat is √2, the latitude is atan2(0, √2) = 0 and the
            // longitude is 0 + atan2(1, 1) = 45°, which yields longitude 45 and latitude 0.
            return new Point(centerLongitude, centerLatitude);
        }
    }
}
