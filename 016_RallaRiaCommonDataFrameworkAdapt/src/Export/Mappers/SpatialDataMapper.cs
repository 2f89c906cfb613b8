/*
 * Converts a setup Boundary into an ADAPT MultiPolygon for export. Map drops features for which
 * IsHeadLandFeature is true, takes the boundary's single geometry as a Polygon, and uses
 * FilterRings to keep only rings whose Id matches a remaining feature. A polygon left with exactly
 * one exterior is built here with the linear ring mapper, and any other exterior count goes to the
 * polygon mapper.
 */
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using RallaRia.CommonDataFramework.ObjectModel.Setup.Extensions;
using System.Linq;

namespace RallaRia.CommonDataFramework.AdaptMapper.Export.Mappers
{
    public class SpatialDataMapper : ISpatialDataMapper
    {
        private readonly ILinearRingMapper _linearRingMapper;
        private readonly IPolygonMapper _polygonMapper;

        public SpatialDataMapper()
            : this(new LinearRingMapper(), new PolygonMapper())
        {

        }

        public SpatialDataMapper(ILinearRingMapper linearRingMapper, IPolygonMapper polygonMapper)
        {
            _linearRingMapper = linearRingMapper;
            _polygonMapper = polygonMapper;
        }
        public AgGateway.ADAPT.ApplicationDataModel.Shapes.MultiPolygon Map(Boundary boundary)
        {
            var multiPolygon = new AgGateway.ADAPT.ApplicationDataModel.Shapes.MultiPolygon() { Polygons = new System.Collections.Generic.List<AgGateway.ADAPT.ApplicationDataModel.Shapes.Polygon>() };

            var boundaryFeatures = boundary?.BoundaryFeature
                                      ?.Where(x => !x.IsHeadLandFeature())
                                       .ToList();
            // SingleOrDefault throws if the collection holds more than one geometry, and a shape
            // that is not a Polygon becomes null.
            var boundaryPolygon = boundary?.GeometryCollection
                                    ?.SingleOrDefault()
                                    ?.Shape
                                    as Polygon;

            // A missing boundary, no remaining features or no polygon returns an empty
            // MultiPolygon with an empty Polygons list, not null.
            if (boundaryFeatures is null || !boundaryFeatures.Any() || boundaryPolygon is null) return multiPolygon;

            var filteredBoundaryPolygon = FilterRings(boundaryPolygon, boundaryFeatures);

            // FilterRings never leaves Exteriors null, so zero or two or more exteriors fail this
            // test and go to the polygon mapper.
            var isSimplePolygon = filteredBoundaryPolygon.Exteriors?.Count() == 1;
            if (isSimplePolygon) return MapMultiPolygon(filteredBoundaryPolygon);

            return _polygonMapper.Map(filteredBoundaryPolygon);
        }

        private AgGateway.ADAPT.ApplicationDataModel.Shapes.MultiPolygon MapMultiPolygon(Polygon boundaryPolygon)
        {
            var multiPolygon = new AgGateway.ADAPT.ApplicationDataModel.Shapes.MultiPolygon() { Polygons = new System.Collections.Generic.List<AgGateway.ADAPT.ApplicationDataModel.Shapes.Polygon>() };
            var Exterior = boundaryPolygon.Exteriors.First();
            var polygon = new AgGateway.ADAPT.ApplicationDataModel.Shapes.Polygon();
            polygon.ExteriorRing = _linearRingMapper.Map(Exterior);
            // First cannot fail because the caller checked for exactly one exterior, and
            // FilterRings supplies a non-null Interiors list for Any.
            polygon.InteriorRings = boundaryPolygon.Interiors.Any() ? _linearRingMapper.Map(boundaryPolygon.Interiors)
                                        : new System.Collections.Generic.List<AgGateway.ADAPT.ApplicationDataModel.Shapes.LinearRing>();
            // The polygon takes the exterior's Id only when it has a value.
            if (Exterior.Id != null) polygon.Id = Exterior.Id.Value;
            multiPolygon.Polygons.Add(polygon);
            return multiPolygon;
        }

        /// <summary>
        /// A ring survives only if some feature shares its Id, so exteriors with Ids 1 and 2 and
        /// one feature with Id 2 leave one exterior. Null ring lists become empty lists.
        /// </summary>
        private static Polygon FilterRings(Polygon polygon, System.Collections.Generic.List<BoundaryFeature> boundaryFeatures) =>
            new Polygon()
            {
                Exteriors = polygon.Exteriors == null
                    ? new System.Collections.Generic.List<MultiPoint>()
                    : polygon.Exteriors.Where(x => boundaryFeatures.Any(bf => bf.Id == x.Id)).ToList(),

                Interiors = polygon.Interiors == null
                    ? new System.Collections.Generic.List<MultiPoint>()
                    : polygon.Interiors.Where(x => boundaryFeatures.Any(bf => bf.Id == x.Id)).ToList()
            };
    }
}
