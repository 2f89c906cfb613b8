/*
 * Converts one framework AutomationSettingsBoundarySequence into an RCD
 * IImplementBoundarySequences, taking an ISetup as a second argument.
 */
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Setup;

namespace RallaRia.CommonDataFramework.Plugins.RCDMapper.ExportMappers.Setup
{
    public interface IAutomationSettingsBoundarySequenceMapper
    {
        IImplementBoundarySequences Map(AutomationSettingsBoundarySequence automationBoundarySequence, ISetup setup);
    }
}
