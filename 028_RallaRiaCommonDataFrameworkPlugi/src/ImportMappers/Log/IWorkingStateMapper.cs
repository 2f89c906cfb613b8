/*
 * Contract that condenses one section, within a log task region and operation, into a
 * ConsolidatedWorkingState.
 */
using RallaRia.CommonDataFramework.ObjectModel.Log;
using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Log;

namespace RallaRia.CommonDataFramework.Plugins.RCDMapper.ImportMappers.Log
{
    public interface IWorkingStateMapper
    {
        ConsolidatedWorkingState Map(ISection section, ILogTaskRegion logTaskRegion, ILogOperation logOperation);
    }
}
