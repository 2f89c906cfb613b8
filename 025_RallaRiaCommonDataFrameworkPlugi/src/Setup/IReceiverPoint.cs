using RallaRia.Representation.RepresentationSystem;

namespace RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Setup
{
	/// <summary>
	/// Describes the distance between a machine's GPS Receiver and the machine's implement cutting edges.
	/// </summary>
	public interface IReceiverPoint : IReferencePoint
	{
		/// <summary>
		/// Vertical distance from the receiver to the cutting edge.
		/// </summary>
		VariableNumber VerticalToCuttingEdgeOffset { get; set; }
	}
}
