/*
 * Declares the contract that derives Log RankItem sequences for an already mapped Rank from its
 * time-space chunks, with an optional GPS id.
 */
using LogModel = RallaRia.CommonDataFramework.ObjectModel.Log;
using System.Collections.Generic;
using RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Models.Protobuf.timespacechunks;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.Import.Log
{
    public interface IRankItemMapper
    {
        IEnumerable<LogModel.RankItem> Map(LogModel.Rank rank, IEnumerable<ProtoTimeSpaceChunk> timeSpaceChunks, uint? gpsId);
        /// <summary>
        /// Takes the same three arguments as Map, so the choice between the two methods lies with
        /// the caller; gpsId is nullable in both.
        /// </summary>
        IEnumerable<LogModel.RankItem> MapForGPS(LogModel.Rank rank, IEnumerable<ProtoTimeSpaceChunk> timeSpaceChunks, uint? gpsId);
    }
}
