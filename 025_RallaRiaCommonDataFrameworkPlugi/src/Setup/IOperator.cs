using System;
using RallaRia.Representation.RepresentationSystem;

namespace RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Setup
{
	/// <summary>
	/// A person operating a machine.
	/// </summary>
	public interface IOperator
        : INamedStateEntity<Guid>
    {
		/// <summary>
		/// The Operator's license number.
		/// </summary>
		string LicenseNumber { get; set; }
    }
}
