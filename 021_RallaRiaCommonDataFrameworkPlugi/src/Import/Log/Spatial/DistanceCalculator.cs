/*
 * Returns the great-circle distance between two points as a distance-traveled VariableNumber in
 * meters. It uses the haversine formula on a sphere of radius 6,371,000 m, and a missing point
 * yields zero.
 */
using System;
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using RallaRia.Representation.RepresentationSystem;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.Import.Log.Spatial
{
    public class DistanceCalculator : IDistanceCalculator
    {
        public VariableNumber Calculate(Point start, Point end)
        {
            // A null point is treated as no movement, not as an error.
            if (start == null || end == null)
            {
                return CreateDistanceTraveled(0);
            }

            var startLatitude = SpatialConverter.ConverToRadians(start.Latitude);
            var startLongitude = SpatialConverter.ConverToRadians(start.Longitude);
            var endLatitude = SpatialConverter.ConverToRadians(end.Latitude);
            var endLongitude = SpatialConverter.ConverToRadians(end.Longitude);
           
            // https://en.wikipedia.org/wiki/Haversine_formula
            var innerValue = Math.Pow(Math.Sin((endLatitude - startLatitude) / 2), 2d) 
						   + Math.Cos(startLatitude) * Math.Cos(endLatitude) * Math.Pow(Math.Sin((endLongitude - startLongitude) / 2), 2d);
            var outerValue = 2d * Math.Atan2(Math.Sqrt(innerValue), Math.Sqrt(1d - innerValue));
            // Example: two points one degree of latitude apart on the same meridian give
            // innerValue about 7.6e-5, outerValue about 0.01745 rad and a distance of about
            // 111,195 m.
            var distanceInMeters = 6.371e6d * outerValue;

            return CreateDistanceTraveled(distanceInMeters);            
        }

        private static VariableNumber CreateDistanceTraveled(double distance)
        {
            return new VariableNumber(RepresentationInstanceList.vrDistanceTraveled, KnownUnitOfMeasures.MeterUom, distance);
        }
    }
}
