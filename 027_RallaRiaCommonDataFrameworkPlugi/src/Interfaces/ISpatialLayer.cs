/*
 * Layer kinds (shape or raster) and the basic layer contract: its kind, extent and target unit of
 * measure.
 */
using RallaRia.Representation.UnitSystem;

namespace RallaRia.CommonDataFramework.Plugins.RCD.SpatialTools.Interfaces
{
	public enum SpatialLayerType
	{
		shape = 0,
		raster
	}

	public interface ISpatialLayer
	{
		SpatialLayerType SpatialLayerType { get; }
		ISpatialExtent Extent { get; }
		UnitOfMeasure TargetUnitOfMeasure { get; }
	}
}
