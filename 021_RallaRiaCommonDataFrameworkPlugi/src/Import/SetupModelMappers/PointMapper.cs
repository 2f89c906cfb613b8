/*
 * Builds object-model points from three kinds of input: a card-model point, a loose object array,
 * or a list of doubles. Both coordinate overloads read positions in the same fixed order:
 * longitude, latitude, then optional elevation and slope. Each Specified flag is set only when its
 * value is present.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.SetupModel;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.Import.SetupModelMappers
{
    public class PointMapper : IPointMapper
    {
        /// <summary>
        /// Copies latitude, longitude, and slope with its Specified flag; elevation is not carried
        /// over from this source type.
        /// </summary>
        public RallaRia.CommonDataFramework.ObjectModel.Setup.Point Map(CardModel.SetupModel.Point gen4Point)
        {
            if (gen4Point == null)
            {
                return null;
            }
            return new RallaRia.CommonDataFramework.ObjectModel.Setup.Point
            {
                Latitude = gen4Point.Latitude,
                Longitude = gen4Point.Longitude,
                Slope = gen4Point.Slope,
                SlopeSpecified = gen4Point.SlopeSpecified
            };
        }

        /// <summary>
        /// Each element is turned into text with the invariant culture and parsed back with the
        /// invariant culture. A numeric value and a string such as "7.5" both give 7.5, whatever
        /// the machine's locale. Example: { "7.5", 51.2, 120 } gives Longitude 7.5, Latitude 51.2,
        /// Elevation 120 with ElevationSpecified true, and no slope.
        /// </summary>
        public RallaRia.CommonDataFramework.ObjectModel.Setup.Point Map(object[] coordinates)
        {
            // Null or empty input gives null; any non-empty input must hold longitude and latitude
            // at positions 0 and 1.
            if (coordinates == null || !coordinates.Any())
            {
                return null;
            }
            var point = new RallaRia.CommonDataFramework.ObjectModel.Setup.Point
            {
                Longitude = double.Parse(Convert.ToString(coordinates[0], CultureInfo.InvariantCulture), CultureInfo.InvariantCulture),
                Latitude = double.Parse(Convert.ToString(coordinates[1], CultureInfo.InvariantCulture), CultureInfo.InvariantCulture)
            };
            if (coordinates.Length > 2)
            {
                point.Elevation = double.Parse(Convert.ToString(coordinates[2], CultureInfo.InvariantCulture), CultureInfo.InvariantCulture);
                point.ElevationSpecified = true;
            }
            if (coordinates.Length > 3)
            {
                point.Slope = double.Parse(Convert.ToString(coordinates[3], CultureInfo.InvariantCulture), CultureInfo.InvariantCulture);
                point.SlopeSpecified = true;
            }

            return point;
        }

        /// <summary>
        /// Follows the same position rules as the array overload, with no parsing because the
        /// values are already doubles.
        /// </summary>
        public RallaRia.CommonDataFramework.ObjectModel.Setup.Point Map(List<double> coordinate)
        {
            if (coordinate == null || !coordinate.Any())
            {
                return null;
            }
            var point = new RallaRia.CommonDataFramework.ObjectModel.Setup.Point
            {
                Longitude = coordinate[0],
                Latitude = coordinate[1]
            };
            if (coordinate.Count > 2)
            {
                point.Elevation = coordinate[2];
                point.ElevationSpecified = true;
            }
            if (coordinate.Count > 3)
            {
                point.Slope = coordinate[3];
                point.SlopeSpecified = true;
            }
            return point;
        }
    }
}
