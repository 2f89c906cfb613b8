/*
 * A cursor over shapes that can be reset, advanced and read for its current shape, plus the shape
 * count.
 */
namespace RallaRia.CommonDataFramework.Plugins.RCD.SpatialTools.Interfaces
{
	public interface IShapeIterator
	{
		void ResetShapeCursor();
		bool MoveToNextShape();
		IShape CurrentShape { get; }
		long ShapeCount { get; }
	}
}
