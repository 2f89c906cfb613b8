using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Setup;
using RallaRia.Representation.RepresentationSystem;

namespace RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Setup
{
	/// <summary>
	/// Represents a task that was completed.
	/// </summary>
	public interface IJobTask : ITask
	{
		/// <summary>
		/// The planned task this completed task was carried out from, if one exists.
		/// </summary>
		ITask RelatedTask { get; set; }
	}
}
