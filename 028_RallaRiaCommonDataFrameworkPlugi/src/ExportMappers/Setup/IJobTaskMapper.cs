/*
 * Builds one RCD IJobTask from a framework Job, also given the whole ISetupModel and an ISetup.
 */
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Setup;

namespace RallaRia.CommonDataFramework.Plugins.RCDMapper.ExportMappers.Setup
{
    public interface IJobTaskMapper
    {
        IJobTask Map(Job job, ISetupModel commonModelSetup, ISetup setup);
    }
}
