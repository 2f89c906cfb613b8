/*
 * Contract that converts one IJobTask into a WorkAssignment without needing the setup model.
 */
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Setup;

namespace RallaRia.CommonDataFramework.Plugins.RCDMapper.ImportMappers.Setup
{
    public interface IWorkAssignmentMapper
    {
        WorkAssignment Map(IJobTask jobTask);
    }
}
