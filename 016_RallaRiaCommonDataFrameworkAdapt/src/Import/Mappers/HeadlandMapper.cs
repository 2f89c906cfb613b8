/*
 * Turns the headlands of an ADAPT field boundary into framework headland offsets, boundary
 * features and polygon rings. Map walks each headland. A constant-offset headland adds one
 * boundary feature and one HeadlandOffsets entry to the returned list. A driven headland adds its
 * rings to the caller's polygon and adds one feature per ring. Both paths append to the caller's
 * boundaryFeatures list, and a new shape id is one past the largest id already in that list, so
 * the list is shared state that decides each id. Offset ids are numbered the same way within the
 * list that Map builds.
 */
using System.Collections.Generic;
using System.Linq;
using AgGateway.ADAPT.ApplicationDataModel.FieldBoundaries;
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using RallaRia.CommonDataFramework.ObjectModel.Utilities;
using BoundaryType = RallaRia.CommonDataFramework.ObjectModel.Setup.BoundaryType;
using MultiPoint = RallaRia.CommonDataFramework.ObjectModel.Setup.MultiPoint;
using Polygon = RallaRia.CommonDataFramework.ObjectModel.Setup.Polygon;

namespace RallaRia.CommonDataFramework.AdaptMapper.Import.Mappers
{
    public class HeadlandMapper : IHeadlandMapper
    {
        private readonly IBoundaryFeatureMapper _boundaryFeatureMapper;
        private readonly IIdGenerator _idGenerator;
        private readonly IMultipointMapper _multipointMapper;
        private readonly IVariableNumberMapper _variableNumberMapper;

        /// <summary>
        /// The parameterless constructor wires in the default boundary feature mapper, id
        /// generator, multipoint mapper and variable number mapper.
        /// </summary>
        public HeadlandMapper()
            : this(
                new BoundaryFeatureMapper(),
                new IdGenerator(),
                new MultipointMapper(),
                new VariableNumberMapper())
        {
        }

        public HeadlandMapper(
            IBoundaryFeatureMapper boundaryFeatureMapper,
            IIdGenerator idGenerator,
            IMultipointMapper multipointMapper,
            IVariableNumberMapper variableNumberMapper)
        {
            _boundaryFeatureMapper = boundaryFeatureMapper;
            _idGenerator = idGenerator;
            _multipointMapper = multipointMapper;
            _variableNumberMapper = variableNumberMapper;
        }

        /// <summary>
        /// Only constant-offset headlands appear in the returned list. Driven headlands contribute
        /// through the boundaryFeatures and polygon arguments, which are changed in place. A null
        /// boundary or a null Headlands list yields an empty list, and a headland of any other type
        /// is passed over.
        /// </summary>
        public List<HeadlandOffsets> Map(FieldBoundary fieldBoundary, List<BoundaryFeature> boundaryFeatures, Polygon polygon)
        {
            var headlandOffsets = new List<HeadlandOffsets>();
            if (fieldBoundary?.Headlands == null)
            {
                return headlandOffsets;
            }

            foreach (var fieldBoundaryHeadland in fieldBoundary.Headlands)
            {
                if (fieldBoundaryHeadland is ConstantOffsetHeadland)
                {
                    MapConstantOffset(fieldBoundaryHeadland, boundaryFeatures, headlandOffsets);
                }

                if (fieldBoundaryHeadland is DrivenHeadland)
                {
                    MapDrivenHeadland(fieldBoundary, fieldBoundaryHeadland, polygon, boundaryFeatures);
                }

            }
            return headlandOffsets;
        }

        /// <summary>
        /// Each polygon's exterior ring goes to polygon.Exteriors and each interior ring to
        /// polygon.Interiors. Each ring also gets a boundary feature of the matching type that
        /// carries the headland description. The polygon argument must be non-null once any ring is
        /// present.
        /// </summary>
        private void MapDrivenHeadland(FieldBoundary fieldBoundary, Headland fieldBoundaryHeadland, Polygon polygon, List<BoundaryFeature> boundaryFeatures)  
        {
            var fieldBoundaryHeadland1 = (DrivenHeadland) fieldBoundaryHeadland;

            if (fieldBoundaryHeadland1.SpatialData?.Polygons != null)
            {
                foreach (var fieldBoundaryExteriorLinearRing in fieldBoundaryHeadland1.SpatialData.Polygons)
                {
                    if (fieldBoundaryExteriorLinearRing.ExteriorRing != null){
                        // MapRing computes the shape id from the features already in the list,
                        // before this ring's own feature is appended below.
                        var multiPoint = MapRing(fieldBoundary, fieldBoundaryExteriorLinearRing.ExteriorRing, boundaryFeatures);
                        polygon.Exteriors.Add(multiPoint);
                        var boundaryFeature1 =_boundaryFeatureMapper.MapHeadlandFeature(
                            BoundaryType.Exterior,
                            fieldBoundaryHeadland1.Description,
                            (int)multiPoint.Id.GetValueOrDefault(),
                            null,
                            null,
                            true);
                            
                        boundaryFeatures.Add(boundaryFeature1);
                    }
                    
                    if (fieldBoundaryExteriorLinearRing.InteriorRings != null){
                        foreach (var fieldBoundaryInteriorLinearRing in fieldBoundaryExteriorLinearRing.InteriorRings)
                        {
                            var multiPoint = MapRing(fieldBoundary, fieldBoundaryInteriorLinearRing, boundaryFeatures);
                            polygon.Interiors.Add(multiPoint);
                            var boundaryFeature = _boundaryFeatureMapper.MapHeadlandFeature(
                                BoundaryType.Interior, // here is the difference
                                fieldBoundaryHeadland1.Description,
                                (int)multiPoint.Id.GetValueOrDefault(),
                                null,
                                null,
                                true);
                            boundaryFeatures.Add(boundaryFeature);
                        }
                    }  
                }
            }
        }

        private void MapConstantOffset(Headland fieldBoundaryHeadland, List<BoundaryFeature> boundaryFeatures, List<HeadlandOffsets> headlandOffsets)
        {
            // Both ids are taken before anything is appended, so the feature and the offset entry
            // share the offset id computed here.
            var fieldBoundaryHeadland1 = (ConstantOffsetHeadland) fieldBoundaryHeadland;
            
            var shapeId = GetShapeId(boundaryFeatures);
            var offsetId = GetOffsetId(headlandOffsets);
            var boundaryFeature = _boundaryFeatureMapper.MapHeadlandFeature(
                BoundaryType.ConstantOffsetHeadland,
                fieldBoundaryHeadland1.Description,
                shapeId, offsetId,
                null,
                true);
            boundaryFeatures.Add(boundaryFeature);

            // Erid is derived by the id generator from the offset value and the description.
            headlandOffsets.Add(new HeadlandOffsets
            {
                OffsetId = offsetId,
                OffsetValue = _variableNumberMapper.Map(fieldBoundaryHeadland1.Value),
                Erid = _idGenerator.Generate(fieldBoundaryHeadland1.Value, fieldBoundaryHeadland1.Description).ToString()
            });
        }

        
        private MultiPoint MapRing(
            FieldBoundary fieldBoundary,
            AgGateway.ADAPT.ApplicationDataModel.Shapes.LinearRing ring,
            List<BoundaryFeature> boundaryFeatures)
        {
            var shapeId = GetShapeId(boundaryFeatures);
            // The ring is tagged with the field boundary's GPS source, so fieldBoundary must be
            // non-null here.
            return _multipointMapper.Map(ring, shapeId, fieldBoundary.GpsSource);
        }

        private int GetOffsetId(IEnumerable<HeadlandOffsets> headlandOffsets)
        {
            if (!headlandOffsets.Any())
            {
                return 0;
            }
            // Example: offsets with ids 0 and 2 give 3, so ids stay unique but need not be
            // contiguous.
            return headlandOffsets.Max(x => (int)x.OffsetId) + 1;
        }

        /// <summary>
        /// Returns 0 when the list is empty or holds only nulls. The Max call skips null
        /// entries.
        /// </summary>
        private int GetShapeId(List<BoundaryFeature> boundaryFeatures)
        {
            if (!boundaryFeatures.Any(x => x != null))
            {
                return 0;
            }
            // Example: a list holding features with ids 1 and 4 plus a null gives 5.
            return boundaryFeatures.Where(x => x != null).Max(x => (int)x.Id) + 1;
        }
    }
}
