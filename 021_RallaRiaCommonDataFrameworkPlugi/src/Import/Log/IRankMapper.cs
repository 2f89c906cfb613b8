/*
 * Declares the contract that builds Log Rank arrays, either from ProtoRank entries plus mapped
 * working elements or, through MapFakeRank, from working data alone.
 */
using LogModel = RallaRia.CommonDataFramework.ObjectModel.Log;
using System.Collections.Generic;
using RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Models.Protobuf.session;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.Import.Log
{
    public interface IRankMapper
    {
        /// <summary>
        /// The WorkingElement array is an input, so working elements must be mapped before ranks;
        /// the stream factory is passed in.
        /// </summary>
        LogModel.Rank[] Map(IEnumerable<ProtoRank> ranks, LogModel.WorkingElement[] workingElements, IStreamFactory streamFactory, uint? gpsId);
        /// <summary>
        /// Needs no ProtoRank input at all and builds the ranks from the given WorkingData array.
        /// </summary>
        LogModel.Rank[] MapFakeRank(LogModel.WorkingData[] workingDatas, IStreamFactory streamFactory, uint? gpsId);
    }
}
