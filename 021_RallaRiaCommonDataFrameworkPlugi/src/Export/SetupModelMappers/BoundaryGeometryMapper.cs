/*
 * Converts a setup Boundary into a GeoJSON FeatureCollection. Map returns null unless the boundary
 * has both features and a geometry collection, then walks each non-null boundary feature. Driven
 * headland features go through the boundary feature mapper, which yields either an offset feature
 * or a driven feature depending on the boundary's headland offsets. Other features are matched by
 * Id to a polygon ring in the geometry collection. Each kept feature is converted by the feature
 * mapper and appended to one shared list in input order.
 */
using System.Collections.Generic;
using System.Linq;
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using RallaRia.CommonDataFramework.ObjectModel.Setup.Extensions;
using RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.GeoJson;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.Export.SetupModelMappers
{
    public class BoundaryGeometryMapper : IBoundaryGeometryMapper
    {
        private readonly IFeatureMapper _featureMapper;
        private readonly IBoundaryFeatureMapper _boundaryFeatureMapper;

        /// <summary>
        /// Supplies concrete FeatureMapper and BoundaryFeatureMapper instances to the injecting
        /// constructor.
        /// </summary>
        public BoundaryGeometryMapper() : this(new FeatureMapper(), new BoundaryFeatureMapper())
        {
        }

        public BoundaryGeometryMapper(IFeatureMapper featureMapper,IBoundaryFeatureMapper boundaryFeatureMapper)
        {
            _featureMapper = featureMapper;
            _boundaryFeatureMapper = boundaryFeatureMapper;
        }

        /// <see cref="IBoundaryGeometryMapper.Map"/>
        public GeoJsonBoundary Map(Boundary boundary)
        {
            // A null boundary also yields null rather than throwing.
            if (boundary?.BoundaryFeature == null || boundary?.GeometryCollection == null)
            {
                return null;
            }

            GeoJsonBoundary geoJsonBoundary = new GeoJsonBoundary
            {
                features = MapFeature(boundary),
                type = "FeatureCollection"
            };
            return geoJsonBoundary;
        }

        /// <summary>
        /// Maps the boundaryFeature.
        /// </summary>
        /// <param name="boundary">boundaryFeature feature </param>
        /// <returns>geo json feature collection</returns>
        private List<Feature> MapFeature(Boundary boundary)
        {
            var features = new List<Feature>();
            // Null entries are skipped, so the output can hold fewer features than the input.
            foreach (var boundaryFeature in boundary.BoundaryFeature.Where(bf => bf != null))
            {
                if (boundaryFeature.IsDrivenHeadLandFeature())
                {
                    MapDrivenHeadlandFeatures(boundaryFeature, boundary, features);
                }
                else
                {
                    MapFeature(boundary, boundaryFeature, features);
                }
            }
            return features;
        }

        private void MapDrivenHeadlandFeatures(BoundaryFeature boundaryFeature, Boundary boundary, List<Feature> features)
        {
            // The offset form is chosen only when the feature has an offset id, the boundary has
            // offsets, and the matching offset does not ask for driven. For example, a matching
            // offset with UseDriven true sends the feature to the driven branch.
            if (boundaryFeature.OffsetIdSpecified && boundary.HeadlandOffsets != null && !UseDriven(boundary, boundaryFeature))
            {                
                var offsetFeature = _boundaryFeatureMapper.CreateOffsetFeature(boundaryFeature);
                // Offset features are mapped with null geometry, without a ring lookup.
                features.Add(_featureMapper.Map(offsetFeature, null));
            }
            else
            {
                var drivenFeature = _boundaryFeatureMapper.CreateDrivenFeature(boundaryFeature);
                MapFeature(boundary, drivenFeature, features);
            }
        }

        private void MapFeature(Boundary boundary, BoundaryFeature boundaryFeature, List<Feature> features)
        {
            var multiPoint = GetMultiPoint(boundary, boundaryFeature);
            // A headland feature that is not driven is kept even with no matching ring. Any other
            // feature without a ring is silently dropped.
            if (!IsOffsetHeadLand(boundaryFeature) && multiPoint == null)
            {
                return;
            }
            features.Add(_featureMapper.Map(boundaryFeature, multiPoint));
        }

        private static bool IsOffsetHeadLand(BoundaryFeature boundaryFeature)
        {
            return boundaryFeature.IsHeadLandFeature() && !boundaryFeature.IsDrivenHeadLandFeature();
        }
        private static bool UseDriven(Boundary boundary, BoundaryFeature boundaryFeature)
        {
            // Only the first offset with a matching id counts. With no match the result is false,
            // which selects the offset branch.
            var headlandOffset = boundary.HeadlandOffsets.FirstOrDefault(x => x.OffsetId == boundaryFeature.OffsetId);
            return headlandOffset?.UseDriven ?? false;
        }

        private static MultiPoint GetMultiPoint(Boundary boundary, BoundaryFeature boundaryFeature)
        {
            var polygons = boundary.GeometryCollection.Where(x => x?.Shape is Polygon).Select(x => x.Shape as Polygon).ToList();
            // Non-polygon shapes and null entries are ignored. Exterior rings across all polygons
            // are searched before any interior ring, and the first Id match wins.
            var multiPoint = polygons.Where(x => x?.Exteriors != null).SelectMany(x => x.Exteriors).Where(y => y.Id == boundaryFeature.Id).FirstOrDefault();
            if (multiPoint == null)
            {
                multiPoint = polygons.Where(x => x?.Interiors != null).SelectMany(x => x.Interiors).Where(y => y.Id == boundaryFeature.Id).FirstOrDefault();
            }
            return multiPoint;
        }

    }
}
