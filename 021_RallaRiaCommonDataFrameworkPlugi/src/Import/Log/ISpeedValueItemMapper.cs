/*
 * Declares the contract that derives speed ValueItems for one WorkingData from time-space chunks,
 * with an optional GPS id.
 */
using RallaRia.CommonDataFramework.ObjectModel.Log;
using RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Models.Protobuf.timespacechunks;
using System.Collections.Generic;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.Import.Log
{
    public interface ISpeedValueItemMapper
    {
        /// <summary>
        /// The timeSpaceChunks argument is an IEnumerable, so a lazy sequence passed in may be
        /// enumerated by the implementation.
        /// </summary>
        IEnumerable<ValueItem> Map(WorkingData workingData, IEnumerable<ProtoTimeSpaceChunk> timeSpaceChunks, uint? gpsId);
    }
}
