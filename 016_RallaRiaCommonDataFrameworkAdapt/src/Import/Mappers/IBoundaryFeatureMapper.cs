/*
 * Declares three builders of JOD.BoundaryFeature, for exterior, interior and headland features.
 * Each takes a BoundaryType and an integer id.
 */
using JOD = RallaRia.CommonDataFramework.ObjectModel.Setup;

namespace RallaRia.CommonDataFramework.AdaptMapper.Import.Mappers {
    public interface IBoundaryFeatureMapper {
        JOD.BoundaryFeature MapExteriorFeature(JOD.BoundaryType boundaryType, int id);
        JOD.BoundaryFeature MapInteriorFeature(JOD.BoundaryType boundaryType, int id, int? parentId, bool? isPassable, string name);
        /// <summary>
        /// The argument order differs from the interior builder: name comes before id, and an
        /// optional offset id is added.
        /// </summary>
        JOD.BoundaryFeature MapHeadlandFeature(JOD.BoundaryType boundaryType, string name, int id, int? offsetId, int? parentId, bool? isPassable);
    }
}
