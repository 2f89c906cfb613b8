/*
 * Declares the contract that builds Log WorkingElements from ProtoWorkingElement entries, linking
 * them to WorkingData and ConsolidatedWorkingState objects that are already mapped.
 */
using LogModel = RallaRia.CommonDataFramework.ObjectModel.Log;
using RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Models.Protobuf.session;
using System.Collections.Generic;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.Import.Log
{
    public interface IWorkingElementMapper
    {
        /// <summary>
        /// Both the working data array and the state list are inputs, so they must be built before
        /// this call.
        /// </summary>
        LogModel.WorkingElement[] Map(IEnumerable<ProtoWorkingElement> workingElements, LogModel.WorkingData[] workingData, List<LogModel.ConsolidatedWorkingState> workingStates);
    }
}
