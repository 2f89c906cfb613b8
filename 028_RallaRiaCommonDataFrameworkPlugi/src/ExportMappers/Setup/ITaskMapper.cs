/*
 * Contract mapping Task objects to ITask results, singly or as a list, with an ISetup supplied to
 * both overloads.
 */
using System.Collections.Generic;
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Setup;

namespace RallaRia.CommonDataFramework.Plugins.RCDMapper.ExportMappers.Setup
{
    public interface ITaskMapper
    {
        IList<ITask> Map(IList<Task> commonObjectTasks, ISetup setup);

        ITask Map(Task task, ISetup setup);
    }
}
