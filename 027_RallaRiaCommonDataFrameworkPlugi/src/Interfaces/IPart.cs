/*
 * Exposes a part's points through a cursor that can be reset, advanced and read, plus point
 * creation, extent and point count.
 */
namespace RallaRia.CommonDataFramework.Plugins.RCD.SpatialTools.Interfaces
{
	public interface IPart
	{
		void ResetPointCursor();
		bool MoveToNextPoint();
		IPoint CurrentPoint { get; }

		IPoint NewPoint();

		ISpatialExtent Extent { get; }
		int Count { get; }
	}
}
