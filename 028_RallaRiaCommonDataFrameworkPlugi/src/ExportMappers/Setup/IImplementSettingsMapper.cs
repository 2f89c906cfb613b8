/*
 * Converts framework ImplementSettings into an RCD IImplementSettings from the settings alone,
 * with no ISetup argument.
 */
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Setup;

namespace RallaRia.CommonDataFramework.Plugins.RCDMapper.ExportMappers.Setup
{
    public interface IImplementSettingsMapper
    {
        IImplementSettings Map(ImplementSettings cdfImplementSettings);
    }
}
