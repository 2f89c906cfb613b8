/*
 * Makes a shallow copy of a working function. The result has the same Id and every listed property
 * of the source, and collections and nested objects are shared by reference, not cloned.
 * WorkingElements and WorkingData are not set here; WorkingFunctionMerger assigns them afterwards
 * and also replaces the copied Ranks.
 */
using RallaRia.CommonDataFramework.ObjectModel.Log;

namespace RallaRia.CommonDataFramework.ObjectModel.Utilities.Log
{

    public class MergedWorkingFunctionMapper : IMergedWorkingFunctionMapper
    {
        public WorkingFunction Map(WorkingFunction workingFunction)
        {
            // A null source yields null, which MergeWorkingFunction relies on its validator to
            // prevent.
            if (workingFunction == null)
            {
                return null;
            }

            // Because lists such as Ranks and WorkingContainers are shared, changing their
            // contents through the copy also changes the source function.
            var newWorkingFunction = new WorkingFunction
            {
                Id = workingFunction.Id,
                Active = workingFunction.Active,
                ConsolidatedWorkingStates = workingFunction.ConsolidatedWorkingStates,
                Description = workingFunction.Description,
                EquipmentDynamicsSettings = workingFunction.EquipmentDynamicsSettings,
                Frame = workingFunction.Frame,
                IsLastSession = workingFunction.IsLastSession,
                LastKnownValues = workingFunction.LastKnownValues,
                LastModified = workingFunction.LastModified,
                Name = workingFunction.Name,
                Properties = workingFunction.Properties,
                Ranks = workingFunction.Ranks,
                SourceNode = workingFunction.SourceNode,
                StreamStartOffset = workingFunction.StreamStartOffset,
                UserDefinedTypeInstances = workingFunction.UserDefinedTypeInstances,
                WorkingFunctionType = workingFunction.WorkingFunctionType,
                PropertyDatas = workingFunction.PropertyDatas,
                SequenceNumber = workingFunction.SequenceNumber,
                PropertyDataId = workingFunction.PropertyDataId,
                WorkingContainers = workingFunction.WorkingContainers
            };

            return newWorkingFunction;
        }
    }
}
