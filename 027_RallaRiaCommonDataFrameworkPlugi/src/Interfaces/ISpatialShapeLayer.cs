namespace RallaRia.CommonDataFramework.Plugins.RCD.SpatialTools.Interfaces
{
	public enum SpatialShapeLayerType
	{
		point = 0,
		line = 1,
		polygon = 2,
		// The names 026 passes for the layers it reads: each is a point, line or polygon layer,
		// UnknownType one whose kind the file alone tells. A curved track line is written as
		// points, each with its slope (RCDSpatialLayerExporter.ExportShapeAsPoints).
		Point = point,
		POINT = point,
		IS_POINT = point,
		POLYLINE = line,
		CurveTrackLine = point,
		DrainageMap = line,
		Polygon = polygon,
		GeneralPolygon = polygon,
		Boundary = polygon,
		Zone = polygon,
		UnknownType = -1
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
