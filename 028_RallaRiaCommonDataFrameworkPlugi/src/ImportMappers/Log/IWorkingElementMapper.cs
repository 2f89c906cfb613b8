/*
 * Contract that maps a sequence of sections to WorkingElement objects, given the setup model, log
 * task region and log operation.
 */
using System.Collections.Generic;
using RallaRia.CommonDataFramework.ObjectModel.Log;
using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Log;
using RallaRia.CommonDataFramework.ObjectModel.Setup;

namespace RallaRia.CommonDataFramework.Plugins.RCDMapper.ImportMappers.Log
{
    public interface IWorkingElementMapper
    {
        IEnumerable<WorkingElement> Map(IEnumerable<ISection> sections, ISetupModel setupModel, ILogTaskRegion logTaskRegion, ILogOperation logOperation1);
    }
}
