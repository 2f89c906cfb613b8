/*
 * Turns a boundary's headland features into a list of headland objects. Each driven headland
 * feature becomes a driven headland whose shape is rebuilt from the boundary's first geometry.
 * Every other headland feature becomes a constant-offset headland whose value is looked up in the
 * boundary's offsets.
 */
using AgGateway.ADAPT.ApplicationDataModel.FieldBoundaries;
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using RallaRia.CommonDataFramework.ObjectModel.Setup.Extensions;
using System.Collections.Generic;
using System.Linq;

namespace RallaRia.CommonDataFramework.AdaptMapper.Export.Mappers
{
    public class HeadlandMapper : IHeadlandMapper
    {
        private readonly IPolygonMapper _polygonMapper;
        private readonly INumericRepresentationValueMapper _numericRepresentationValueMapper;

        public HeadlandMapper()
            : this(new PolygonMapper(), new NumericRepresentationValueMapper())
        {
        }

        /// <summary>
        /// Lets callers supply the polygon and value mappers; the parameterless constructor uses
        /// the default implementations.
        /// </summary>
        public HeadlandMapper(IPolygonMapper polygonMapper, INumericRepresentationValueMapper numericRepresentationValueMapper)
        {
            _polygonMapper = polygonMapper;
            _numericRepresentationValueMapper = numericRepresentationValueMapper;
        }

        public List<Headland> Map(Boundary boundary)
        {
            // A null boundary or null feature list makes this null, so an empty list is returned;
            // features with no headland among them also give an empty list.
            var headLandFeatures = boundary?.BoundaryFeature?.Where(b => b.IsHeadLandFeature())?.ToList();
            if (headLandFeatures == null)
                return new List<Headland>();

            return headLandFeatures.Select(hf => Map(hf, boundary)).ToList();
        }

        private Headland Map(BoundaryFeature boundaryFeature, Boundary boundary) 
        {
            // Driven is tested first; any other headland feature falls through to the
            // constant-offset case.
            if (boundaryFeature.IsDrivenHeadLandFeature())
            {
                var polygon = CreatePolygon(boundaryFeature, boundary);
                return new DrivenHeadland
                {
                    Description = boundaryFeature.Name,
                    SpatialData = _polygonMapper.Map(polygon),
                };
            }

            // With no offset list or no matching OffsetId, null is handed to the value mapper.
            var offset = boundary.HeadlandOffsets?.FirstOrDefault(x => x.OffsetId == boundaryFeature.OffsetId);
            return new ConstantOffsetHeadland
            {
                Description = boundaryFeature.Name,
                Value = _numericRepresentationValueMapper.Map(offset?.OffsetValue),
            };
        }

        private static Polygon CreatePolygon(BoundaryFeature boundaryFeature, Boundary boundary)
        {
            // Only the first geometry is read, and only if its shape is a Polygon; otherwise both
            // ring lists come out empty.
            var polygon = boundary.GeometryCollection?.FirstOrDefault()?.Shape as Polygon;
            // Rings are matched on the feature's Id, keeping at most one exterior and one
            // interior. For Id 7 with only exterior ring 7, the result has that ring and no
            // interiors.
            var exteriorMultiPoint = polygon?.Exteriors?.FirstOrDefault(x => x.Id == boundaryFeature.Id);
            var interiorMultiPoint = polygon?.Interiors?.FirstOrDefault(x => x.Id == boundaryFeature.Id);

            var headlandPolygon = new Polygon
            {
                Exteriors = exteriorMultiPoint == null ? new List<MultiPoint>() : new List<MultiPoint> { exteriorMultiPoint },
                Interiors = interiorMultiPoint == null ? new List<MultiPoint>() : new List<MultiPoint> { interiorMultiPoint },
                Id = (int)boundaryFeature.Id,
            };
            return headlandPolygon;
        }
    }
}
