/*
 * Works out extent and area for a raster layer from its stored extent rather than from point data;
 * the area is always a zero in the target unit multiplied by itself.
 */
using RallaRia.CommonDataFramework.Plugins.RCD.SpatialTools.Interfaces;
using RallaRia.Representation.UnitSystem;

namespace RallaRia.CommonDataFramework.Plugins.RCD.SpatialTools
{
    internal class InternalSpatialRasterLayerOperator : InternalSpatialLayerOperator
    {
        public InternalSpatialRasterLayerOperator(ISpatialRasterLayer rasterLayer)
            : base(rasterLayer)
        {
        }

        protected ISpatialRasterLayer RasterLayer
        {
            get { return SpatialLayer as ISpatialRasterLayer; }
        }

        public override ISpatialExtent ComputeExtent(SpatialProjection sourceProjection, SpatialProjection targetProjection)
        {
            ISpatialExtent extent = RasterLayer.Extent;
            // Only the north-east and south-west corners are reprojected, each through geographic
            // coordinates, and a new extent is built from their Y and X values; without both
            // projections the layer's own extent object is returned as is.
            if (sourceProjection != null && targetProjection != null)
            {
                IPoint point = sourceProjection.ConvertToGeographic(extent.NorthEast);
                point = targetProjection.ConvertFromGeographic(point);

                IPoint point2 = sourceProjection.ConvertToGeographic(extent.SouthWest);
                point2 = targetProjection.ConvertFromGeographic(point2);

                extent = new DefSpatialExtent();
                extent.Set(point.Y, point2.Y, point.X, point2.X);
            }

            return extent;
        }

        public override INumber ComputeArea()
        {
            var result = new BaseNumber(RasterLayer.TargetUnitOfMeasure.DomainID, 0);
            return result.Multiply((INumber)result);
        }
    }
}
