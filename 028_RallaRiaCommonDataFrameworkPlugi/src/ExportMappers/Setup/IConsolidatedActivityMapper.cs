/*
 * Groups activity mappings behind one interface. Operators and tasks are mapped from their own
 * lists, while jobs are mapped from a whole ISetupModel instead of a job list; each takes an
 * ISetup.
 */
using System.Collections.Generic;
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Setup;

namespace RallaRia.CommonDataFramework.Plugins.RCDMapper.ExportMappers.Setup
{
    public interface IConsolidatedActivityMapper
    {
        IList<IOperator> MapOperators(IList<Operator> operators, ISetup setup);

        IList<ITask> MapTasks(IList<Task> tasks, ISetup setup);

        IList<IJob> MapJobs(ISetupModel commonModelSetup, ISetup setup);
    }
}
