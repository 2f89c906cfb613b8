/*
 * Builds an export feature from a boundary feature and an optional multipoint that supplies the
 * geometry. The boundary attributes mapper fills the properties from the boundary and the
 * multipoint's signal type. The guidance multiline-string mapper turns the multipoint into
 * geometry. With no multipoint, the feature still gets an empty geometry object rather than null.
 */
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.GeoJson;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.Export.SetupModelMappers
{
    public class FeatureMapper : IFeatureMapper
    {
        private readonly IBoundaryAttributesMapper _boundaryAttributesMapper;
        private readonly IGuidanceMultilineStringMapper _guidanceMultilineStringMapper;

        public FeatureMapper()
            : this(new BoundaryAttributesMapper(), new GuidanceMultilineStringMapper())
        {
        }

        public FeatureMapper(IBoundaryAttributesMapper boundaryAttributesMapper, IGuidanceMultilineStringMapper guidanceMultilineStringMapper)
        {
            _boundaryAttributesMapper = boundaryAttributesMapper;
            _guidanceMultilineStringMapper = guidanceMultilineStringMapper;
        }

        public Feature Map(BoundaryFeature boundaryFeature, MultiPoint multiPoint)
        {
            if (boundaryFeature == null)
                return null;

            return new Feature
            {
                id = (int)boundaryFeature.Id,
                properties = this._boundaryAttributesMapper.Map(boundaryFeature, multiPoint?.SignalType),
                type = "Feature",
                geometry = multiPoint == null ? EmptyGeometry() : _guidanceMultilineStringMapper.Map(multiPoint)
            };
        }

        /// <summary>
        /// Supplies a geometry tagged "Polygon" whose coordinate list is empty, standing in when no
        /// multipoint is given.
        /// </summary>
        private GuidanceMultilineString EmptyGeometry()
        {
            return new GuidanceMultilineString
            {
                type = "Polygon",
                coordinates = new System.Collections.Generic.List<System.Collections.Generic.List<System.Collections.Generic.List<double>>>()
            };
        }
    }
}
