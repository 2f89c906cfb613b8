/*
 * Declares the contract that turns time-space chunks into a sequence of StateItems for one
 * ConsolidatedWorkingState.
 */
using RallaRia.CommonDataFramework.ObjectModel.Log;
using RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Models.Protobuf.timespacechunks;
using System.Collections.Generic;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.Import.Log
{
    public interface IStateItemMapper
    {
        /// <summary>
        /// Takes no GPS id, unlike the rank and speed mappers, so nothing in the state items
        /// depends on one.
        /// </summary>
        IEnumerable<StateItem> Map(ConsolidatedWorkingState workingState, IEnumerable<ProtoTimeSpaceChunk> timeSpaceChunks);
    }
}
