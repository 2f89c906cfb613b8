/*
 * Turns a COM setup point either into a Gen4 Point object or into a flat list of doubles ordered
 * longitude, latitude, then optionally elevation and slope. The three methods differ in how they
 * treat missing elevation and slope values.
 */
using RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.SetupModel;
using RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.Export.CardModelMappers.Abstract;
using System.Collections.Generic;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.Export.SetupModelMappers
{
    public class PointMapper : IPointMapper
    {
        /// <summary>
        /// Maps a COM Point object to a Gen4 Point object.
        /// </summary>
        /// <param name="comPoint">The COM Point object to be mapped.</param>
        /// <returns>If the input COM Point object is null, returns null. 
        /// Otherwise, returns the input COM Point object mapped into a Gen4 Point object.</returns>
        public Point Map(RallaRia.CommonDataFramework.ObjectModel.Setup.Point comPoint)
        {
            // A missing slope becomes 0 while SlopeSpecified is copied as is, so the flag still
            // tells whether that 0 is real.
            return comPoint == null
                ? null
                : new Point
                {
                    Latitude = comPoint.Latitude,
                    Longitude = comPoint.Longitude,
                    Slope = comPoint.Slope ?? 0,
                    SlopeSpecified = comPoint.SlopeSpecified
                };
        }

        public List<double> MapPoint(RallaRia.CommonDataFramework.ObjectModel.Setup.Point comPoint)
        {
            if (comPoint == null)
            {
                return new List<double>();
            }

            // Longitude goes first, then latitude.
            List<double> point = new List<double>
            {
                comPoint.Longitude,
                comPoint.Latitude
            };

            // Elevation and slope are appended only as a pair, when both are present and flagged
            // specified; for example, elevation 12 with no slope yields just [lon, lat], never
            // three values.
            if (comPoint.Elevation != null && comPoint.ElevationSpecified)
            {
                if (comPoint.Slope != null && comPoint.SlopeSpecified)
                {
                    point.Add(comPoint.Elevation ?? 0);
                    point.Add(comPoint.Slope ?? 0);
                }
            }

            return point;
        }

        public List<double> MapPointWithDefaultElevationAndSlope(RallaRia.CommonDataFramework.ObjectModel.Setup.Point comPoint)
        {
            if (comPoint == null)
            {
                return new List<double>();
            }

            // Always four values: a missing elevation becomes 0 and a missing slope becomes 1,
            // unlike Map, which defaults slope to 0.
            List<double> point = new List<double>
                                     {
                                         comPoint.Longitude,
                                         comPoint.Latitude,
                                         comPoint.Elevation ?? 0,
                                         comPoint.Slope ?? 1
                                     };
            return point;
        }
    }
}
