/*
 * Computes a minimum bounding rectangle in degrees over the points of a list of geometries.
 * Northern and southern edges take the largest and smallest latitude, and eastern and western
 * edges the largest and smallest longitude. Only multipoint shapes and polygon exterior rings
 * contribute points. A null or empty list, or geometries with no usable points, yield an MBR with
 * no edges set.
 */
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using System.Collections.Generic;
using System.Linq;
using ODT = RallaRia.Representation.RepresentationSystem;
using RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.Import.Converters;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.Import.SetupModelMappers
{
    public class MbrMapper : IMbrMapper
    {
        public MBR Map(List<Geometry> geometrys)
        {
            if (geometrys == null || !geometrys.Any())
                return new MBR();

            var points = geometrys.SelectMany(GetPoints).ToList();
            if (!points.Any())
                return new MBR();

            // Example: points at latitude/longitude (10, 20) and (12, 18) give North 12, South 10,
            // East 20, West 18.
            return new MBR()
            {
                North = new ODT.VariableNumber(ODT.RepresentationInstanceList.vrLatitude.DomainId, "arcdeg",points.Max(x => x.Latitude)),
                East = new ODT.VariableNumber(ODT.RepresentationInstanceList.vrLongitude.DomainId, "arcdeg",points.Max(x => x.Longitude)),
                South = new ODT.VariableNumber(ODT.RepresentationInstanceList.vrLatitude.DomainId, "arcdeg", points.Min(x => x.Latitude)),
                West = new ODT.VariableNumber(ODT.RepresentationInstanceList.vrLongitude.DomainId, "arcdeg", points.Min(x => x.Longitude)),
            };
        }
        /// <summary>
        /// Returns the points of a MultiPoint or the flattened points of a Polygon's exterior
        /// rings; any other shape, or a null Points or Exteriors collection, gives an empty list so
        /// SelectMany never meets null.
        /// </summary>
        private static List<Point> GetPoints(Geometry geometry)
        {
            List<Point> points = new List<Point>();
            if (geometry.Shape is MultiPoint)
                points = ((MultiPoint)geometry.Shape).Points;

            if (geometry.Shape is Polygon)
                points = ((Polygon)geometry.Shape).Exteriors?.SelectMany(x => x.Points).ToList();

            return points ?? new List<Point>();
        }
    }
}
