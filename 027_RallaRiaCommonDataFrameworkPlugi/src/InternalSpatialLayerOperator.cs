/*
 * Holds the layer that the concrete operators work on and declares the two operations each
 * provides: total area, and a bounding extent optionally reprojected between two projections.
 */
using System.ComponentModel.Design;
using RallaRia.CommonDataFramework.Plugins.RCD.SpatialTools.Interfaces;
using RallaRia.Representation.UnitSystem;

namespace RallaRia.CommonDataFramework.Plugins.RCD.SpatialTools
{
    internal abstract class InternalSpatialLayerOperator
    {
        private readonly ISpatialLayer _spatialLayer;

        protected InternalSpatialLayerOperator(ISpatialLayer spatialLayer)
        {
            _spatialLayer = spatialLayer;
        }

        protected ISpatialLayer SpatialLayer
        {
            get { return _spatialLayer; }
        }

        public abstract INumber ComputeArea();
        public abstract ISpatialExtent ComputeExtent(SpatialProjection sourceProjection, SpatialProjection targetProjection);
    }
}
