/*
 * Converts an imported job task into a WorkAssignment that refers to its implements, machine and
 * operator only by the string form of their IDs, not by object.
 */
using System.Linq;
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Setup;

namespace RallaRia.CommonDataFramework.Plugins.RCDMapper.ImportMappers.Setup
{
    /// <summary>
    /// Class WorkAssignmentMapper.
    /// </summary>
    public class WorkAssignmentMapper : IWorkAssignmentMapper
    {
        /// <summary>
        /// Maps the specified job task.
        /// </summary>
        /// <param name="jobTask">The job task.</param>
        /// <returns>WorkAssignment.</returns>
        public WorkAssignment Map(IJobTask jobTask)
        {
            // A null job task gives a null assignment rather than an empty one.
            if (jobTask == null)
            {
                return null;
            }

            // Null implement entries are dropped and a missing Implements list becomes an empty
            // list, while a missing machine or operator leaves that property null.
            return new WorkAssignment
            {
                Implements = jobTask.Implements?
                    .Where(x => x != null)
                    .Select(x => x.ID.ToString())
                    .ToList() ?? new System.Collections.Generic.List<string>(),
                Machine = jobTask.Machine?.ID.ToString(),
                Operator = jobTask.Operator?.ID.ToString()
            };
        }
    }
}
