using RallaRia.Representation.RepresentationSystem;

namespace RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Setup
{
	/// <summary>
	/// NumberOfRows is the number of rows along a side of an implement's section.
	/// RowWidth is the distance between rows.
	/// </summary>
	public interface IRowDistance
	{
		/// <summary>
		/// The number of rows along a side of an implement's section.
		/// </summary>
		VariableNumber NumberOfRows { get; set; }
		/// <summary>
		/// The distance between rows.
		/// </summary>
		VariableNumber RowWidth { get; set; }
	}
}
