/*
 * Operator for point layers: it keeps the inherited zero layer area and point-by-point extent
 * walk, and its per-shape area is null.
 */
using RallaRia.CommonDataFramework.Plugins.RCD.SpatialTools.Interfaces;
using RallaRia.Representation.UnitSystem;

namespace RallaRia.CommonDataFramework.Plugins.RCD.SpatialTools
{
    internal class InternalSpatialPointLayerOperator : InternalShapeLayerOperator
    {
        public InternalSpatialPointLayerOperator(ISpatialShapeLayer shapeLayer)
            : base(shapeLayer)
        {
        }

        public override INumber ComputeShapeArea()
        {
            return null;
        }
    }
}
