using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Enums;

namespace RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Spatial
{
	/// <summary>
	/// The ABLineSpatialProjection data type describes using a spatial projection instead of storing points for an 
	/// AB line.
	/// </summary>
	public interface IABLineSpatialProjection
	{
		/// <summary>
		/// A description of the point that the Projection is calculated from.
		/// </summary>
		ISpatialProjectionReferencePoint ReferencePoint { get; set; }
		/// <summary>
		/// The method that was used to create the projection.
		/// </summary>
		ProjectionType ProjectionType { get; set; }
	}
}
