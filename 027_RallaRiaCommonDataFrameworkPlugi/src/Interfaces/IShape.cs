/*
 * Defines shape kinds and a shape contract: a cursor over parts, part creation, extent, part
 * count, WKB export and simplification by a tolerance. ShapeType values are 0, 1, 5 and 6, not a
 * consecutive range.
 */
namespace RallaRia.CommonDataFramework.Plugins.RCD.SpatialTools.Interfaces
{
	///<summary>Defines the type of a shape.</summary>
	public enum ShapeType
	{
		///<summary>Point</summary>
		point = 0,
		///<summary>Line</summary>
		line = 1,
		///<summary>Polygon</summary>
		polygon = 5,
		///<summary>multiple points</summary>
		multiPoint = 6
	}

	public interface IShape
	{
		ShapeType ShapeType { get; }

		void ResetPartCursor();
		bool MoveToNextPart();
		IPart CurrentPart { get; }

		IPart NewPart();

		ISpatialExtent Extent { get; }
		long PartCount { get; }
		byte[] GetAsWKB();
		int Simplify(double tolerance);
	}
}
