/*
 * Declares a bookmark whose only operation is Restore, which takes no arguments.
 */
namespace RallaRia.CommonDataFramework.Plugins.RCD.SpatialTools.Interfaces
{
	public interface ISpatialShapeLayerBookmark
	{
		void Restore();
	}
}
