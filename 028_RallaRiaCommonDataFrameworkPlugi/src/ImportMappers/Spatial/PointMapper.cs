/*
 * Builds setup-model Points from several kinds of spatial input: plain latitude/longitude points,
 * spatial points holding VariableNumbers, X/Y points, and a base point plus an offset with a
 * slope. Missing VariableNumbers become 0 rather than null.
 */
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Spatial;
using RallaRia.CommonDataFramework.Plugins.RCD.SpatialTools.Interfaces;
using RallaRia.Representation.RepresentationSystem;

namespace RallaRia.CommonDataFramework.Plugins.RCDMapper.ImportMappers.Spatial
{
    public class PointMapper : IPointMapper
    {
        public Point Map(RallaRia.CommonDataFramework.Plugins.RCD.SpatialTools.Common.IPoint eicPoint)
        {
            if (eicPoint == null)
            {
                return null;
            }

            return new Point { Latitude = eicPoint.Latitude, Longitude = eicPoint.Longitude };
        }

        public Point Map(ISpatialPoint spatialPoint)
        {
            if (spatialPoint == null)
            {
                return null;
            }

            return new Point { Latitude = GetSourceValueOrDefault(spatialPoint.Latitude), Longitude = GetSourceValueOrDefault(spatialPoint.Longitude) };
        }

        /// <summary>
        /// Adds the offset to the base point: latitude 40.0 with Y 0.5 gives 40.5, and longitude
        /// -95.0 with X 0.25 gives -94.75.
        /// </summary>
        public Point Map(ISpatialPoint spatialPoint, IPoint point, double? slope)
        {
            if (spatialPoint == null || point == null)
            {
                return null;
            }

            // SlopeSpecified is set to true even when slope is null.
            return new Point { Latitude = CalculateLatitude(spatialPoint.Latitude, point.Y), Longitude = CalculateLongitude(spatialPoint.Longitude, point.X), Slope = slope, SlopeSpecified = true };
        }

        /// <summary>
        /// X maps to Longitude and Y maps to Latitude.
        /// </summary>
        public Point Map(IPoint spatialPoint)
        {
            return new Point { Longitude = GetSourceValueOrDefault(spatialPoint.X), Latitude = GetSourceValueOrDefault(spatialPoint.Y) };
        }

        /// <summary>
        /// A null VariableNumber yields 0, so a point with a missing coordinate lands on 0 instead
        /// of failing.
        /// </summary>
        static private double GetSourceValueOrDefault(VariableNumber variableNumber)
        {
            return variableNumber?.SourceValue ?? 0;
        }

        /// <summary>
        /// When either the base or the offset is missing, the result is 0 and not the base value
        /// alone.
        /// </summary>
        private double CalculateLatitude(VariableNumber latitude, VariableNumber y)
        {
            if (latitude == null || y == null)
            {
                return 0;
            }

            return latitude.SourceValue + y.SourceValue;
        }

        private double CalculateLongitude(VariableNumber longitude, VariableNumber x)
        {
            if (longitude == null || x == null)
            {
                return 0;
            }

            return longitude.SourceValue + x.SourceValue;
        }
    }
}
