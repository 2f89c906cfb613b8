/*
 * Declares shapes that clone, shift by longitude and latitude deltas, test intersection or
 * containment, and report a bounding rectangle.
 */
namespace RallaRia.CommonDataFramework.Plugins.RCD.SpatialTools.Common
{
	public interface IShape
	{
		object Clone();

		void Move(double deltaLon, double deltaLat);
		bool Intersects(IShape shape);
		bool Contains(IShape shape);

		IRectangle BoundingRectangle { get; }
	}
}
