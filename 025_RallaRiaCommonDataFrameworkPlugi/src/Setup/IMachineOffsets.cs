using System.Collections.Generic;
using RallaRia.Representation.RepresentationSystem;

namespace RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Setup
{
	/// <summary>
	/// Links a Machine to its GPS receiver.
	/// </summary>
	public interface IMachineOffsets
	{
		/// <summary>
		/// The distance from the GPS Receiver to the Non-Steering Axle.
		/// </summary>
		VariableNumber GPSToNonSteeringAxleOffset { get; set; }
		/// <summary>
		/// Side-to-side distance from the GPS Receiver to machine center.
		/// </summary>
		VariableNumber ReceiverOffset { get; set; }
		/// <summary>
		/// The GPS receiver's vertical distance from the ground.
		/// </summary>
		VariableNumber ReceiverVerticalOffset { get; set; }
		/// <summary>
		/// Determines which end of the Machine is the Non-Steering Axle.
		/// </summary>
		DefinedTypeValue NonSteeringAxleLocation { get; set; }
		/// <summary>
		/// Distances in between connections that support addition and/or removal of implement toolbars.
		/// Describes the space between the machine and the available connectors(s).
		/// </summary>
		IList<IConnectionDistance> ConnectionDistances { get; set; }
	}
}
