using RallaRia.Representation.RepresentationSystem;

namespace RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Setup
{
	/// <summary>
	/// Provides the measurements necessary to calculate these offsets:
	/// (a) the offset of an implement's Attachment Point to its Receiver
	/// (b) of an implement's WorkingArea to its Receiver
	/// (c) of a machine's receiver Pivit to its Receiver.
	/// </summary>
	/// <remarks>
	/// Measurements are relative to the machine moving forward in the field, from the operator's point of view.
	/// </remarks>
	public interface IReferencePoint
	{
		/// <summary>
		/// The distance from the GPS receiver to the machine's steering center
		/// </summary>
		VariableNumber InlineOffset { get; set; }
		/// <summary>
		/// Side-to-side distance from the GPS receiver to the machine's steering center
		/// </summary>
		VariableNumber LateralOffset { get; set; }
	}
}
