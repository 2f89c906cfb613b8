using AgGateway.ADAPT.ApplicationDataModel.FieldBoundaries;
using AgGateway.ADAPT.ApplicationDataModel.LoggedData;
using AgGateway.ADAPT.ApplicationDataModel.Shapes;
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using System.Collections.Generic;
using System.Linq;
using Polygon = RallaRia.CommonDataFramework.ObjectModel.Setup.Polygon;
using MultiPoint = RallaRia.CommonDataFramework.ObjectModel.Setup.MultiPoint;

namespace RallaRia.CommonDataFramework.AdaptMapper.Import.Mappers
{
    public class BoundaryPolygonMapper : IBoundaryPolygonMapper
    {
        private readonly IMultipointMapper _multipointMapper;
        private readonly IBoundaryFeatureMapper _boundaryFeatureMapper;

        public BoundaryPolygonMapper() : this(new MultipointMapper(), new BoundaryFeatureMapper())
        {
        }

        public BoundaryPolygonMapper(IMultipointMapper multipointMapper, IBoundaryFeatureMapper boundaryFeatureMapper)
        {
            _multipointMapper = multipointMapper;
            _boundaryFeatureMapper = boundaryFeatureMapper;
        }

        /// <summary>
        /// Builds the BoundaryPolygon from the fieldBoundary and adds a boundary feature
        /// for every ring to boundaryFeatures
        /// </summary>
        public Polygon Map(FieldBoundary fieldBoundary, List<BoundaryFeature> boundaryFeatures)
        {
            var polygon = CreatePolygon();
            // Without polygons, an empty polygon is returned and boundaryFeatures is left
            // unchanged.
            if (fieldBoundary?.SpatialData?.Polygons != null)
            {
                MapBoundaryPolygons(fieldBoundary, polygon, boundaryFeatures); 
            }

            return polygon;
        }

        /// <summary>
        /// Fills in the polygon with the exterior rings and interior rings 
        /// </summary>
        private void MapBoundaryPolygons(FieldBoundary fieldBoundary, Polygon polygon, List<BoundaryFeature> boundaryFeatures)
        {
            foreach (var outerPolygon in fieldBoundary.SpatialData.Polygons)
            {
                var exterior = MapRing(fieldBoundary, outerPolygon.ExteriorRing, boundaryFeatures);
                polygon.Exteriors.Add(exterior);

                // The feature has to be added before the next MapRing call, because that call
                // takes its id from this list. Otherwise two rings would get the same id.
                boundaryFeatures.Add(_boundaryFeatureMapper.MapExteriorFeature(BoundaryType.InternalFieldBoundary, exterior.Id ?? 0));

                if (outerPolygon.InteriorRings != null)
                {
                    foreach (var interiorRing in outerPolygon.InteriorRings)
                    {
                        var interior = MapRing(fieldBoundary, interiorRing, boundaryFeatures);
                        polygon.Interiors.Add(interior);

                        // Attributes are matched to the ring by shape id. When none matches,
                        // passability and description are passed on as null.
                        var boundaryAttribute = fieldBoundary.InteriorBoundaryAttributes.FirstOrDefault(x => x.Shape?.Id == interiorRing.Id);
                        // Each interior feature points to the exterior ring of its own outer
                        // polygon.
                        boundaryFeatures.Add(_boundaryFeatureMapper.MapInteriorFeature(BoundaryType.InternalExceptionField, interior.Id ?? 0, exterior?.Id, boundaryAttribute?.IsPassable, boundaryAttribute?.Description));
                    } 
                }
            }
        }

        /// <summary>
        /// Creates a MultiPoint from the LinearRing, numbered after the highest
        /// boundary feature id
        /// </summary>
        private MultiPoint MapRing(FieldBoundary fieldBoundary, LinearRing ring, List<BoundaryFeature> boundaryFeatures)
        {
            // Ring ids continue from the highest id already in boundaryFeatures, including
            // features the caller passed in, or start at 0 when the list is empty. For example,
            // with features 0 and 1 present, the next ring gets 2. Null entries are skipped, and
            // every other feature must have an Id for the cast to succeed.
            var id = boundaryFeatures.Any(x => x != null) ? boundaryFeatures.Where(x => x != null).Max(x => (int)x.Id) + 1 : 0;
            return _multipointMapper.Map(ring, id, fieldBoundary.GpsSource);
        }

        private static Polygon CreatePolygon()
        {
            return new Polygon
            {
                Exteriors = new List<MultiPoint>(),
                Interiors = new List<MultiPoint>()
            };
        }
    }
}
