/*
 * Declares turning one already mapped setup Task, aliased JobTask, into a WorkAssignment.
 */
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using JobTask = RallaRia.CommonDataFramework.ObjectModel.Setup.Task;

namespace RallaRia.CommonDataFramework.AdaptMapper.Import.Mappers
{
    public interface IWorkAssignmentMapper
    {
        WorkAssignment Map(JobTask task);
    }
}
