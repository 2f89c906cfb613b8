/*
 * Turns headland records from a source boundary into the target boundary's polygon rings, boundary
 * features and headland offset entries. MapDrivenHeadland splits a driven-headland shape into
 * sub-shapes and adds each one as an interior or exterior ring of the polygon in the target's
 * first geometry. Each ring gets one boundary feature and one offset entry.
 * MapOffsetGeneratedHeadland adds a feature and an offset entry, with no geometry, for each offset
 * the headland group defines. Both methods take ids from the target boundary's GetNextFeatureId
 * and GetNextOffsetId counters, and the shared offset id links each feature to its offset entry.
 */
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Enums;
using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Spatial;
using RallaRia.CommonDataFramework.Plugins.RCD.SpatialTools.Interfaces;
using RallaRia.CommonDataFramework.Plugins.RCDMapper.Converters;
using RallaRia.Representation.RepresentationSystem;
using RallaRia.Representation.UnitSystem;
using System.Collections.Generic;
using System.Linq;
using BoundaryType = RallaRia.CommonDataFramework.ObjectModel.Setup.BoundaryType;

namespace RallaRia.CommonDataFramework.Plugins.RCDMapper.ImportMappers.Spatial.Boundary
{

    public class HeadlandOffsetsMapper : IHeadlandOffsetsMapper
    {
        private readonly IBoundaryMultiPointMapper _boundaryMultiPointMapper;
        private readonly IBoundaryFeatureMapper _boundaryFeatureMapper;

        /// <summary>
        /// Builds the default multipoint and feature mappers. The other constructor lets callers
        /// inject their own.
        /// </summary>
        public HeadlandOffsetsMapper() : this(new BoundaryMultiPointMapper(), new BoundaryFeatureMapper())
        {
        }

        public HeadlandOffsetsMapper(IBoundaryMultiPointMapper boundaryMultiPointMapper, IBoundaryFeatureMapper boundaryFeatureMapper)
        {
            _boundaryMultiPointMapper = boundaryMultiPointMapper;
            _boundaryFeatureMapper = boundaryFeatureMapper;
        }

        /// <summary>
        /// Requires that the first item in cdfBoundary.GeometryCollection holds a Polygon. First()
        /// throws on an empty collection, and the cast throws for any other shape type. A null
        /// eicBoundary adds nothing.
        /// </summary>
        public void MapDrivenHeadland(IShape shape, RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Spatial.IBoundary eicBoundary, ISetupModel setupModel, RallaRia.CommonDataFramework.ObjectModel.Setup.Boundary cdfBoundary, Dictionary<int, int> interiorIds)
        {
            if (eicBoundary == null)
                return;

            var eicHeadlandGroup = GetHeadlandGroup(eicBoundary);


            // AddHeadLandOffset stores the group ID as Erid, so once any offset exists for this
            // group, later boundary records of the same group are skipped. The check runs once,
            // before either branch.
            if (cdfBoundary.HeadlandOffsets.Any(x => x.Erid == eicHeadlandGroup.ID.ToString()))
                return;


            var polygon = (Polygon)cdfBoundary.GeometryCollection.First().Shape;
            // This column value is the key into interiorIds. When the key is missing, the interior
            // feature gets a null headland id.
            var cdfOffsetValueId = eicBoundary.SpatialColumns[BoundaryColumnType.OffsetValueId].Value;

            // The two checks compare the same column against 5 and 4, so at most one branch runs.
            // Any other value adds nothing.
            if (IsInterior(eicBoundary))
            {
                foreach (var subshape in _boundaryMultiPointMapper.MapShape(shape, eicBoundary))
                {
                    // A feature id and an offset id are drawn for every sub-shape, so a shape
                    // split into three parts uses three of each.
                    subshape.Id = cdfBoundary.GetNextFeatureId();
                    int offsetId = cdfBoundary.GetNextOffsetId();

                    polygon.Interiors.Add(subshape);
                    var headlandId = interiorIds.ContainsKey(cdfOffsetValueId) ? (int?)interiorIds[cdfOffsetValueId] : null;
                    cdfBoundary.BoundaryFeature.Add(_boundaryFeatureMapper.MapHeadlandFeature(BoundaryType.Headland, eicHeadlandGroup.Name, subshape.Id.GetValueOrDefault(), offsetId, headlandId));

                    // The offset value is the same for every sub-shape of the group. It is
                    // recomputed on each pass.
                    var interiorDistance = GetInteriorOffset(eicHeadlandGroup);

                    AddHeadLandOffset(eicHeadlandGroup, cdfBoundary, offsetId, interiorDistance, setupModel.UnitOfMeasureSystem);
                }
            }

            if (IsExterior(eicBoundary))
            {
                foreach (var subshape in _boundaryMultiPointMapper.MapShape(shape, eicBoundary))
                {
                    subshape.Id = cdfBoundary.GetNextFeatureId();
                    int offsetId = cdfBoundary.GetNextOffsetId();

                    polygon.Exteriors.Add(subshape);
                    // Exterior rings are recorded with 0 as their headland id, unlike the lookup
                    // used for interior rings.
                    cdfBoundary.BoundaryFeature.Add(_boundaryFeatureMapper.MapHeadlandFeature(BoundaryType.BoundaryOuter, eicHeadlandGroup.Name, subshape.Id.GetValueOrDefault(), offsetId, 0));

                    AddHeadLandOffset(eicHeadlandGroup, cdfBoundary, offsetId, eicHeadlandGroup.ExteriorOffset, setupModel.UnitOfMeasureSystem);
                }
            }
        }

        private static VariableNumber GetInteriorOffset(IHeadlandGroup eicHeadlandGroup)
        {
            // Falls back to the exterior offset when no interior offset is set. For example, with
            // InteriorOffset null and ExteriorOffset 10 in some unit, the result is 10 in that
            // unit, tagged with the interior headland offset representation. Returns null only
            // when both offsets are null.
            var offset = eicHeadlandGroup.InteriorOffset ?? eicHeadlandGroup.ExteriorOffset;
            if (offset == null)
                return null;
            return new VariableNumber(RepresentationInstanceList.vrInteriorHeadlandOffset.DomainId,
                offset.SourceUnitOfMeasure.DomainID,
                offset.SourceValue);
        }

        public void MapOffsetGeneratedHeadland(RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Spatial.IBoundary eicBoundary,
                                               IHeadlandGroup eicHeadlandGroup,
                                               RallaRia.CommonDataFramework.ObjectModel.Setup.Boundary cdfBoundary,
                                               ISetupModel setupModel)
        {
            // Each non-null offset yields one feature and one offset pair, so there are zero, one
            // or two in total. This method has no duplicate check like the one in
            // MapDrivenHeadland.
            if (eicHeadlandGroup.InteriorOffset != null)
            {
                int featureId = cdfBoundary.GetNextFeatureId();
                int offsetId = cdfBoundary.GetNextOffsetId();
                var boundaryFeature = _boundaryFeatureMapper.MapHeadlandFeature(BoundaryType.HeadlandInteriorOffset, eicHeadlandGroup.Name, featureId, offsetId, 255);
                cdfBoundary.BoundaryFeature.Add(boundaryFeature);
                AddHeadLandOffset(eicHeadlandGroup, cdfBoundary, offsetId, eicHeadlandGroup.InteriorOffset, setupModel.UnitOfMeasureSystem);
            }

            if (eicHeadlandGroup.ExteriorOffset != null)
            {
                int featureId = cdfBoundary.GetNextFeatureId();
                int offsetId = cdfBoundary.GetNextOffsetId();
                var boundaryFeature = _boundaryFeatureMapper.MapHeadlandFeature(BoundaryType.HeadlandExteriorOffset, eicHeadlandGroup.Name, featureId, offsetId, 255);
                cdfBoundary.BoundaryFeature.Add(boundaryFeature);
                AddHeadLandOffset(eicHeadlandGroup, cdfBoundary, offsetId, eicHeadlandGroup.ExteriorOffset, setupModel.UnitOfMeasureSystem);
            }
        }

        /// <summary>
        /// Converts the value to the setup's unit system and copies the group's metadata. The Erid
        /// written here is the value MapDrivenHeadland checks for duplicates. UseDriven takes its
        /// value from IsDrivenExterior for interior and exterior offsets alike.
        /// </summary>
        private static void AddHeadLandOffset(IHeadlandGroup eicHeadlandGroup,
                                              RallaRia.CommonDataFramework.ObjectModel.Setup.Boundary cdfBoundary,
                                              int offsetId,
                                              VariableNumber offsetValue,
                                              UnitSystem? unitSystem)
        {
            var offset = new HeadlandOffsets
            {
                OffsetId = offsetId,
                OffsetValue = NumberConverter.Convert(offsetValue, unitSystem),
                Erid = eicHeadlandGroup.ID.ToString(),
                IsTurnPredictor = eicHeadlandGroup.IsTurnPredictor,
                LastModified = eicHeadlandGroup.LastModified,
                LastModifiedSpecified = true,
                UseDriven = eicHeadlandGroup.IsDrivenExterior
            };

            cdfBoundary.HeadlandOffsets.Add(offset);
        }

        private IHeadlandGroup GetHeadlandGroup(RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Spatial.IBoundary boundary)
        {
            // The HeadlandGroupId column holds a lookup key rather than the group itself. It is
            // resolved through the boundary's DrivenHeadlandGroupLookups.
            var headlandGroupLookupId = boundary.SpatialColumns[BoundaryColumnType.HeadlandGroupId].Value;
            return boundary.DrivenHeadlandGroupLookups[headlandGroupLookupId];
        }

        private bool IsInterior(RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Spatial.IBoundary boundary)
        {
            return boundary.SpatialColumns[BoundaryColumnType.PolygonType].Value == 5;
        }

        private bool IsExterior(RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Spatial.IBoundary boundary)
        {
            return boundary.SpatialColumns[BoundaryColumnType.PolygonType].Value == 4;
        }
    }
}
