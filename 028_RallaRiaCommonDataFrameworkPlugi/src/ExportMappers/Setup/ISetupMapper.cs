/*
 * Contract that builds an ISetup from an ISetupModel passed in as commonModelSetup.
 */
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Setup;

namespace RallaRia.CommonDataFramework.Plugins.RCDMapper.ExportMappers.Setup
{
    public interface ISetupMapper
    {
        ISetup Map(ISetupModel commonModelSetup);
    }
}
