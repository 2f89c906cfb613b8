/*
 * Declares the contract that derives ValueItems for one WorkingData from time-space chunks,
 * resolved against reference data and crop input id map entries.
 */
using RallaRia.CommonDataFramework.ObjectModel.Log;
using RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Models.Protobuf.session;
using System.Collections.Generic;
using RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Models.Protobuf.timespacechunks;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.Import.Log
{
    public interface IValueItemMapper
    {
        /// <summary>
        /// Unlike the speed mapper, this one needs reference data and the crop input map but no GPS
        /// id.
        /// </summary>
        IEnumerable<ValueItem> Map(WorkingData workingData, IEnumerable<ProtoTimeSpaceChunk> timeSpaceChunks,
            ReferenceDataContext referenceDataContext,
            List<CropInputIDMapEntry> cropInputIdMapEntries);
    }
}
