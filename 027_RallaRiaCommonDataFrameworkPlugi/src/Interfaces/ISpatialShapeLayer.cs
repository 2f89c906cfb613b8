namespace RallaRia.CommonDataFramework.Plugins.RCD.SpatialTools.Interfaces
{
	public enum SpatialShapeLayerType
	{
		point = 0,
		line = 1,
		polygon = 2
	}

	public interface ISpatialShapeLayer : ISpatialLayer, IShapeIterator
	{
		/// <summary>
		/// Uses its own numbering, where polygon is 2, unlike ShapeType, where polygon is 5.
		/// </summary>
		SpatialShapeLayerType ShapeLayerType { get; }

		IShape NewShape();
	}
}
