using System;
using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Log;
using RallaRia.Representation.RepresentationSystem;

namespace RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Setup
{
	/// <summary>
	/// A note associated with a completed Job, or a localized note from a completed Job.
	/// </summary>
	public interface IJobNote : IEntity<Guid>
	{
		/// <summary>
		/// Free text of the note; the Operator property records who wrote it, and neither is
		/// constrained here.
		/// </summary>
		string Content { get; set; }

		IOperator Operator { get; set; }
	}
}
