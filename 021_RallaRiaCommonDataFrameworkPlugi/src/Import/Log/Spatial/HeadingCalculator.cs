/*
 * Derives a heading in arc degrees from two latitude/longitude positions given in degrees. It
 * computes the initial great-circle bearing from the left point toward the right one, shifts that
 * bearing by 90 degrees and wraps it, then returns it through VariableNumberConverter.
 */
using System;
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.Import.Converters;
using RallaRia.Representation.RepresentationSystem;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.Import.Log.Spatial
{
    public class HeadingCalculator : IHeadingCalculator
    {
        public VariableNumber Calculate(double leftLatitude, double leftLongitude, double rightLatitude, double rightLongitude)
        {
            var leftLatitudeRadians = SpatialConverter.ConverToRadians(leftLatitude);
            var leftLongitudeRadians = SpatialConverter.ConverToRadians(leftLongitude);
            var rightLatitudeRadians = SpatialConverter.ConverToRadians(rightLatitude);
            var rightLongitudeRadians = SpatialConverter.ConverToRadians(rightLongitude);

            var deltaLongRadians = rightLongitudeRadians - leftLongitudeRadians;

            var x = Math.Sin(deltaLongRadians);
            var xIn = Math.Cos(deltaLongRadians);
            var y = x*Math.Cos(rightLatitudeRadians);
            var yIn = Math.Cos(leftLatitudeRadians)*Math.Sin(rightLatitudeRadians)-Math.Sin(leftLatitudeRadians)*Math.Cos(rightLatitudeRadians)*xIn;

            // The atan2 bearing lies in [-180, 180]; adding 270 and taking % 360 maps it into [0,
            // 360). Example: due north (0°) gives 270, due east (90°) gives 0, and due west (-90°,
            // because C# % keeps the sign) gives (-90 + 270) % 360 = 180.
            var returnVal = (SpatialConverter.ConverToDegrees(Math.Atan2(y, yIn)) % 360 + 360 - 90) % 360;

            return VariableNumberConverter.Convert(returnVal, RepresentationInstanceList.vrHeading, KnownUnitOfMeasures.ArcDegreeUom);
        }
    }
}
