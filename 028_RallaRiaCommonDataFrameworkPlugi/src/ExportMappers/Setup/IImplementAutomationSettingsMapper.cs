/*
 * Converts one framework ImplementAutomationSettings object into an RCD
 * IImplementAutomationSettings, taking an ISetup as a second argument.
 */
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Setup;

namespace RallaRia.CommonDataFramework.Plugins.RCDMapper.ExportMappers.Setup
{
    public interface IImplementAutomationSettingsMapper
    {
        IImplementAutomationSettings Map(ImplementAutomationSettings implementAutomationSettings, ISetup setup);
    }
}
