using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Enums;
using RallaRia.Representation.RepresentationSystem;
using System;
using System.Collections.Generic;

namespace RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Setup
{
	/// <summary>
	/// Describes the machine settings used during a VRA job.
	/// </summary>
	public interface ITask
        : INamedStateEntity<Guid>
    {
		/// <summary>
		/// The maximum number of operations the Task will have the potential to perform.
		/// </summary>
		int MaxOperationCount { get; }
		/// <summary>
		/// An operator-defined comment associated with the VRATask.
		/// </summary>
		string Comment { get; set; }
		/// <summary>
		/// A descriptor of the machine assigned to the job.
		/// </summary>
		IMachine Machine { get; set; }
		/// <summary>
		/// An operator refers to a person assigned to Task.
		/// </summary>
		IOperator Operator { get; set; }
		/// <summary>
		/// Describes the transport unit.
		/// </summary>
		ITransport Transport { get; set; }
		/// <summary>
		/// Contains implement from the user's setup file.
		/// </summary>
		IList<IImplement> Implements { get; set; }
		/// <summary>
		/// Describes how the machine, or machine(s) and/or implement(s) should operate during the job
		/// </summary>
		IList<IOperation> Operations { get; set; }
    }
}
