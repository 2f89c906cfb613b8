/*
 * Contract that produces Task objects, either the whole list from an ISetup or a single Task from
 * an ITask.
 */
using System.Collections.Generic;
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Setup;

namespace RallaRia.CommonDataFramework.Plugins.RCDMapper.ImportMappers.Setup
{
    public interface ITaskMapper
    {
        List<Task> Map(ISetup eicSetup, ISetupModel setupModel);
        Task Map(ITask tasks, ISetupModel setupModel);
    }
}
