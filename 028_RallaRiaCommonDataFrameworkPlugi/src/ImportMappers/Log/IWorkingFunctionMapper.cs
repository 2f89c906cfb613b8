/*
 * Contract that produces WorkingFunction objects for a log task region from a navigation
 * reference, the setup model and a Frame.
 */
using System.Collections.Generic;
using RallaRia.CommonDataFramework.ObjectModel.Log;
using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Log;
using RallaRia.CommonDataFramework.ObjectModel.Setup;

namespace RallaRia.CommonDataFramework.Plugins.RCDMapper.ImportMappers.Log
{
    public interface IWorkingFunctionMapper
    {
        IEnumerable<WorkingFunction> Map(ILogTaskRegion logTaskRegion, INavigationReference navigationReference, ISetupModel setupModel, Frame frame);
    }
}
