/*
 * Contract that builds BoundaryFeature objects for interior, exterior and headland boundaries.
 */
using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Spatial;
using RallaRia.CommonDataFramework.ObjectModel.Setup;

namespace RallaRia.CommonDataFramework.Plugins.RCDMapper.ImportMappers.Spatial.Boundary
{
    public interface IBoundaryFeatureMapper
    {
        BoundaryFeature MapInteriorFeature(IBoundaryAttribute eicInteriorBoundaryAttribute, int shapeId);
        BoundaryFeature MapExteriorFeature(int shapeId);
        /// <summary>
        /// Interior and exterior features take a shape id; a headland takes its own id, with
        /// optional offset and parent ids.
        /// </summary>
        BoundaryFeature MapHeadlandFeature(BoundaryType boundaryType, string name, int id, int? offsetId, int? parentId);
    }
}
