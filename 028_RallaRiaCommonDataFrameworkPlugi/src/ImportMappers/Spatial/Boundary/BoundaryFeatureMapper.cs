/*
 * Builds boundary feature records for the three kinds of rings a boundary can have: interior,
 * exterior and headland. Interior features take their name and passability from an attribute that
 * may be null. Exterior features are always passable outlines. Headland features carry the type,
 * name and ids the caller passes in. Each method returns a new object and keeps no state, so the
 * methods can be called in any order.
 */
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Spatial;

namespace RallaRia.CommonDataFramework.Plugins.RCDMapper.ImportMappers.Spatial.Boundary
{
    public class BoundaryFeatureMapper: IBoundaryFeatureMapper
    {
        /// <summary>
        /// The type is always Unworked, whatever the attribute holds. A null attribute gives an
        /// impassable feature with an empty name.
        /// </summary>
        public BoundaryFeature MapInteriorFeature(IBoundaryAttribute eicBoundaryAttribute, int shapeId)
        {
            var cdfFeature = new BoundaryFeature
            {
                Id = shapeId,
                IsPassable = eicBoundaryAttribute?.IsPassable ?? false,
                Name = eicBoundaryAttribute?.Name ?? string.Empty,
                BoundaryType = BoundaryType.Unworked,
                OffsetIdSpecified = false,
                ParentIdSpecified = false
            };
            return cdfFeature;
        }

        /// <summary>
        /// Unlike interior features, the name is left unset here, and both optional id flags are
        /// cleared.
        /// </summary>
        public BoundaryFeature MapExteriorFeature(int shapeId)
        {
            var cdfFeature = new BoundaryFeature
            {
                IsPassable = true,
                Id = shapeId,
                BoundaryType = BoundaryType.Outline,
                OffsetIdSpecified = false,
                ParentIdSpecified = false
            };
            return cdfFeature;
        }

        /// <summary>
        /// A null offsetId or parentId is stored as 0 with its Specified flag false. For example,
        /// parentId 7 and offsetId null give ParentId 7 with ParentIdSpecified true, and OffsetId 0
        /// with OffsetIdSpecified false.
        /// </summary>
        public BoundaryFeature MapHeadlandFeature(BoundaryType boundaryType, string name, int id, int? offsetId, int? parentId)
        {
            return new BoundaryFeature
            {
                BoundaryType = boundaryType,
                Name = name,
                Id = id,
                ParentId = parentId ?? 0,
                OffsetId = offsetId ?? 0,
                IsPassable = true,
                ParentIdSpecified = parentId.HasValue,
                OffsetIdSpecified = offsetId.HasValue
            };
        }
    }
}
