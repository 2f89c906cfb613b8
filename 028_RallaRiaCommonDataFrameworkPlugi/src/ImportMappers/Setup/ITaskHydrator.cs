/*
 * Contract that fills an existing setup Task from an ITask, using the setup model, instead of
 * returning a new object.
 */
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Setup;

namespace RallaRia.CommonDataFramework.Plugins.RCDMapper.ImportMappers.Setup
{
    public interface ITaskHydrator
    {
        void Hydrate(Task cdfTask, ITask eicTask, ISetupModel setupModel);
    }
}
