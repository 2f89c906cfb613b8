/*
 * Builds the RCD IJob list from a whole ISetupModel rather than from a list of jobs, with an
 * ISetup alongside.
 */
using System.Collections.Generic;
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Setup;

namespace RallaRia.CommonDataFramework.Plugins.RCDMapper.ExportMappers.Setup
{
    public interface IJobMapper
    {
        IList<IJob> Map(ISetupModel commonModelSetup, ISetup setup);
    }
}
