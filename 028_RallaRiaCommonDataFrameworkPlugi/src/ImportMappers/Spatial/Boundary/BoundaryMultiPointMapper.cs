/*
 * Turns each part of a shape into a multipoint, skipping parts with fewer than three points and
 * converting every point through an injected point mapper. All multipoints from one boundary get
 * the same id and signal type, both read from the boundary's spatial columns. The id is the
 * headland id column when the boundary type is non-driven, and null otherwise. The signal type is
 * null when its column fails the validity check. The parameterless constructor supplies a default
 * point mapper.
 */
using System.Collections.Generic;
using System.Linq;
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Enums;
using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Spatial;
using RallaRia.CommonDataFramework.Plugins.RCD.SpatialTools.Interfaces;
using RallaRia.CommonDataFramework.Plugins.RCDMapper.Extensions;
using RallaRia.Representation.RepresentationSystem;
using Point = RallaRia.CommonDataFramework.ObjectModel.Setup.Point;

namespace RallaRia.CommonDataFramework.Plugins.RCDMapper.ImportMappers.Spatial.Boundary
{
    public class BoundaryMultiPointMapper : IBoundaryMultiPointMapper
    {
        private readonly IPointMapper _pointMapper;

        public BoundaryMultiPointMapper() : this(new PointMapper())
        {
        }

        public BoundaryMultiPointMapper(IPointMapper pointMapper)
        {
            _pointMapper = pointMapper;
        }

        public List<MultiPoint> MapShape(IShape shape, IBoundary eicBoundary)
        {
            // Null results from short parts are filtered out, so the list can be shorter than the
            // number of parts, or empty.
            var results = shape.GetParts().Select(part=>MapPart(part, eicBoundary))
                .Where(x=>x!=null)
                .ToList();
            return results;
        }

        private MultiPoint MapPart(IPart part, IBoundary eicBoundary)
        {
            // A part with 0, 1 or 2 points yields null, and MapShape drops it.
            if(part.GetPoints().Count() < 3)
            {
                return null;
            }

            // IdSpecified is set to true even when GetShapeId returns null.
            var result = new MultiPoint
            {
                Id = GetShapeId(eicBoundary),
                IdSpecified = true,
                Points = part.GetPoints().Select(MapPoint).ToList(),
                SignalType = GetSignalType(eicBoundary),
            };
            return result;
        }

        private static DefinedTypeValue GetSignalType(IBoundary eicBoundary)
        {
            var eicSignalType = eicBoundary.SpatialColumns[BoundaryColumnType.SignalType];
            if (!eicSignalType.IsValid())
            {
                return null;
            }

            var eicSignalTypeValue = eicSignalType.Value;
            return new DefinedTypeValue(
                RepresentationInstanceList.dtSignalType.DomainTag,
                eicSignalTypeValue);
        }

        /// <summary>
        /// BoundaryShapeLayerMapper.AddInteriors uses this id to look up the interior attribute and
        /// as the key in its map of interior ids, before it replaces the id.
        /// </summary>
        private int? GetShapeId(IBoundary eicBoundary)
        {
            var eicBoundaryType = eicBoundary.SpatialColumns[BoundaryColumnType.BoundaryType].Value;
            if (eicBoundaryType == (int)RCD.Models.RCD.Enums.BoundaryType.NonDriven)
            {
                return eicBoundary.SpatialColumns[BoundaryColumnType.HeadlandId].Value;
            }

            return null;
        }

        private Point MapPoint(IPoint point)
        {
            return _pointMapper.Map(point);
        }
    }
}
