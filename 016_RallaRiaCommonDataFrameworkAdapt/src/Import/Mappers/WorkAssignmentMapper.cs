/*
 * Copies a task's machine, implement and operator ids into a WorkAssignment as strings. A null
 * task gives null.
 */
using System.Linq;
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using WorkAssignment = RallaRia.CommonDataFramework.ObjectModel.Setup.WorkAssignment;

namespace RallaRia.CommonDataFramework.AdaptMapper.Import.Mappers {
  public class WorkAssignmentMapper : IWorkAssignmentMapper {
    public WorkAssignment Map(Task task) {
      if (task == null) {
        return null;
      }

      // A missing machine or operator leaves that property null, while missing implements become
      // an empty list.
      return new WorkAssignment {
        Machine = task.Machine?.Id.ToString(),
        Implements = task.Implements == null ? new System.Collections.Generic.List<string>() : task.Implements.Select(x => x.Id.ToString()).ToList(),
        Operator = task.Operator?.Id.ToString()
      };
    }
  }
}
