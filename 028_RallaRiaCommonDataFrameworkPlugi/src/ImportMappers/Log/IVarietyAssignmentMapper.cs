/*
 * Contract building a VarietyAssignment from one ILogOperation, a Frame and an OperationsContext,
 * such as the one IOperationsContextMapper returns.
 */
using RallaRia.CommonDataFramework.ObjectModel.Log;
using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Log;

namespace RallaRia.CommonDataFramework.Plugins.RCDMapper.ImportMappers.Log
{
    public interface IVarietyAssignmentMapper
    {
        VarietyAssignment Map(ILogOperation logOperation, Frame frame, OperationsContext operationsContext);
    }
}
