using RallaRia.Representation.RepresentationSystem;

namespace RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Setup
{
	/// <summary>
	/// Describes transported material.
	/// </summary>
	public interface ITransport
	{
		/// <summary>
		/// If True, this is a product transport; otherwise, False.
		/// </summary>
		bool IsProductTransport { get; }
		/// <summary>
		/// If True, this is not a product transport, and is an instance of OtherTransport; otherwise,
		/// False.
		/// </summary>
		bool IsOtherTransport { get; }
		/// <summary>
		/// This Transport's note.
		/// </summary>
		string MachineNote { get; set; }
	}
}
