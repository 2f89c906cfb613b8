using RallaRia.Representation.RepresentationSystem;
using System;

namespace RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Setup
{
	/// <summary>
	/// A user defined type that indicates what the transported material was.
	/// </summary>
	public interface IOtherTransport
		: ITransport
	{
		/// <summary>
		/// The Type of Transport.
		/// </summary>
		IUserDefinedTypeInstance UserDefinedTypeInstance { get; set; }
	}
}
