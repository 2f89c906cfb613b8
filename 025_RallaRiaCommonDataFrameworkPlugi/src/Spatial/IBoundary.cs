using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Enums;
using RallaRia.CommonDataFramework.Plugins.RCD.SpatialTools.Interfaces;
using System.Collections.Generic;

namespace RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Spatial
{

    /// <summary>
    /// The Boundary provides the shape of the edge of the Field. It should be a closed shape and not contain any holes.
    /// The Boundary may contain nested holes that are filled in by other shapes when converted to other file types.
    /// A Boundary with geometry representing holes is malformed and the geometry reaturned will be based upon the first 
    /// Part of the geometry. An Interior Boundary must be visible.
    /// </summary>
    public interface IBoundary
        : ISpatialItem
    {
        /// <summary>
        /// Read-only, so the boundary's type is fixed once the instance exists.
        /// </summary>
        BoundaryType Type { get; }

        /// <summary>
        /// Removes narrow connections between boundary parts, changing ShapeLayer geometry in
        /// place.
        /// </summary>
        void RemoveLandBridges();

        ISpatialShapeLayer ShapeLayer { get; set; }
        IList<IBoundaryAttribute> InteriorBoundaryAttributes { get; set; }
        /// <summary>
        /// Keys are integer group indices, each mapped to its driven headland group.
        /// </summary>
        IDictionary<int, IHeadlandGroup> DrivenHeadlandGroupLookups { get; set; }
        IDictionary<BoundaryColumnType, ISpatialValueInt32> SpatialColumns { get; set; }
    }
}
