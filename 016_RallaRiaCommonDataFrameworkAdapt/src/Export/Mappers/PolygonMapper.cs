/*
 * Turns a RallaRia polygon, made of exterior and interior rings, into an ADAPT MultiPolygon. Each
 * exterior ring becomes one ADAPT polygon, and an interior ring goes to every exterior that the
 * ring calculator says contains it. When there are no exteriors, the result is a single polygon
 * that holds only the interior rings. The list overload unwraps a single geometry and passes its
 * shape to the polygon overload.
 */
using System.Collections.Generic;
using System.Linq;
using AgGateway.ADAPT.ApplicationDataModel.Shapes;
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using RallaRia.CommonDataFramework.ObjectModel.Setup.Gis;
using PolygonType = RallaRia.CommonDataFramework.ObjectModel.Setup.Polygon;
using Polygon = AgGateway.ADAPT.ApplicationDataModel.Shapes.Polygon;
using MultiPolygon = AgGateway.ADAPT.ApplicationDataModel.Shapes.MultiPolygon;
using MultiPoint = RallaRia.CommonDataFramework.ObjectModel.Setup.MultiPoint;

namespace RallaRia.CommonDataFramework.AdaptMapper.Export.Mappers
{
    public class PolygonMapper : IPolygonMapper
    {
        private readonly ILinearRingMapper _linearRingMapper;
        private readonly IRingCalculator _ringCalculator;

        public PolygonMapper()
            : this(new LinearRingMapper(), new RingCalculator())
        {
        }

        public PolygonMapper(ILinearRingMapper linearRingMapper, IRingCalculator ringCalculator)
        {
            _linearRingMapper = linearRingMapper;
            _ringCalculator = ringCalculator;
        }

        public MultiPolygon Map(List<Geometry> geometryCollection)
        {
            if (geometryCollection == null)
                return null;

            // SingleOrDefault returns null for an empty list and throws InvalidOperationException
            // when the list holds more than one geometry.
            var geometry = geometryCollection.SingleOrDefault();
            // A shape that is not a RallaRia polygon becomes null after the cast, so the result is
            // null.
            return geometry == null ? null : Map(geometry.Shape as PolygonType);
        }

        public MultiPolygon Map(PolygonType polygon)
        {
            if (polygon == null)
                return null;

            var adapt = new MultiPolygon { Polygons = new List<Polygon>() };

            // Interior rings are assigned per exterior. For exteriors A and B, with ring i1 inside
            // A and ring i2 inside neither, A gets [i1], B gets [] and i2 is dropped.
            if (polygon.Exteriors != null && polygon.Exteriors.Any())
            {
                foreach (var exterior in polygon.Exteriors)
                {
                    var mp = new Polygon
                    {
                        ExteriorRing = _linearRingMapper.Map(exterior),
                        InteriorRings = _linearRingMapper.Map(FindInteriorRings(exterior, polygon.Interiors))
                    };
                    adapt.Polygons.Add(mp);
                }
            }
            else
            {
                // Without any exterior, every interior ring is kept unfiltered and ExteriorRing
                // stays unset.
                var mp = new Polygon
                {
                    InteriorRings = _linearRingMapper.Map(polygon.Interiors)
                };

                adapt.Polygons.Add(mp);
            }

            // The id is copied only when the source polygon has one, so otherwise the MultiPolygon
            // keeps its default id.
            if (polygon.Id.HasValue)
            {
                adapt.Id = polygon.Id.Value;
            }

            return adapt;
        }

        /// <summary>
        /// Returns an empty list rather than null when there are no interiors. An interior
        /// contained in several exteriors is returned for each of them.
        /// </summary>
        private List<MultiPoint> FindInteriorRings(MultiPoint exterior, IEnumerable<MultiPoint> interiors)
        {
            var interiorRings = new List<MultiPoint>();

            if (interiors == null)
                return interiorRings;

            foreach (var interior in interiors)
            {
                if (_ringCalculator.DoesExteriorContainInterior(exterior, interior))
                    interiorRings.Add(interior);
            }
            return interiorRings;
        }
    }
}
