/*
 * Builds the interior boundary attributes for an exported field boundary from the source
 * boundary's interior and obstacle features. The public entry point first filters the features. It
 * then gathers the polygons from the target field boundary's driven headlands and from the
 * boundary's own spatial data. Each feature becomes an attribute whose shape is the interior ring
 * whose Id equals the feature's Id.
 */
using System.Collections.Generic;
using System.Linq;
using AgGateway.ADAPT.ApplicationDataModel.FieldBoundaries;
using AgGateway.ADAPT.ApplicationDataModel.Shapes;

namespace RallaRia.CommonDataFramework.AdaptMapper.Export.Mappers
{
    public class InteriorBoundaryAttributeMapper : IInteriorBoundaryAttributeMapper
    {
        public List<InteriorBoundaryAttribute> Map(ObjectModel.Setup.Boundary boundary,
                                                   FieldBoundary fieldBoundary)
        {
            // Only Interior and Obstacle features become attributes; a null boundary or a null
            // feature list leaves the selection null here.
            var boundaryFeatures = boundary
                ?.BoundaryFeature
                ?.Where(bf => bf.BoundaryType == ObjectModel.Setup.BoundaryType.Interior ||
                              bf.BoundaryType == ObjectModel.Setup.BoundaryType.Obstacle)
                .ToList();

            // A null or empty selection yields an empty list, never null, and skips gathering
            // polygons.
            if (boundaryFeatures == null || !boundaryFeatures.Any())
            {
                return new List<InteriorBoundaryAttribute>();
            }

            // Polygons are gathered once and shared by every feature lookup.
            List<Polygon> polygons = GetPolygons(fieldBoundary);
            return boundaryFeatures.Select(feature => Map(feature, polygons)).ToList();
        }

        public InteriorBoundaryAttribute Map(ObjectModel.Setup.BoundaryFeature boundaryAttribute,
                                             List<Polygon> polygons)
        {
            // Shape stays null when no interior ring carries the feature's Id or no polygons were
            // found.
            return new InteriorBoundaryAttribute
            {
                Description = boundaryAttribute.Name,
                IsPassable = boundaryAttribute.IsPassable,
                Shape = GetShape(polygons, boundaryAttribute.Id)
            };
        }

        private LinearRing GetShape(List<Polygon> polygons, long boundaryAttributeId)
        {
            if (polygons == null)
            {
                return null;
            }
            LinearRing returnVal = null;
            foreach (Polygon polygon in polygons)
            {
                if (polygon?.InteriorRings != null)
                {
                    foreach (LinearRing ring in polygon.InteriorRings)
                    {
                        // Break leaves only the inner loop, so scanning continues and a matching
                        // ring in a later polygon replaces an earlier match.
                        if (ring.Id == boundaryAttributeId)
                        {
                            returnVal = ring;
                            break;
                        }
                    }
                }
            }

            return returnVal;
        }

        private static List<Polygon> GetPolygons(FieldBoundary fieldBoundary)
        {
            // Only DrivenHeadland entries contribute, and one without spatial data adds nothing;
            // the combined list places headland polygons before the field's own polygons, and a
            // null field boundary gives an empty list.
            var headlandPolygons = fieldBoundary
                ?.Headlands
                ?.Where(hf => hf is DrivenHeadland)
                .SelectMany(y => (y as DrivenHeadland)?.SpatialData?.Polygons ??
                                 new List<Polygon>())
                .ToList();
            var tillagePolygons = fieldBoundary?.SpatialData?.Polygons;
            var totalPolygons = new List<Polygon>();
            if (headlandPolygons != null && headlandPolygons.Any())
                totalPolygons.AddRange(headlandPolygons);
            if (tillagePolygons != null && tillagePolygons.Any())
                totalPolygons.AddRange(tillagePolygons);
            return totalPolygons;
        }
    }
}
