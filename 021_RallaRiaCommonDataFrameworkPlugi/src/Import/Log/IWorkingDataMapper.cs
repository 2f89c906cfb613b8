/*
 * Declares the contract that builds the Log WorkingData array from proto working data, with
 * streams made by the factory it is given.
 */
using LogModel = RallaRia.CommonDataFramework.ObjectModel.Log;
using RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Models.Protobuf.session;
using System.Collections.Generic;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.Import.Log
{
    public interface IWorkingDataMapper
    {
        /// <summary>
        /// The property data list goes in as raw ProtoPropertyData alongside the reference data and
        /// the crop input id map.
        /// </summary>
        LogModel.WorkingData[] Map(IEnumerable<ProtoWorkingData> workingData, IStreamFactory streamFactory, ReferenceDataContext referenceDataContext,
            List<CropInputIDMapEntry> cropInputIdMapEntries, List<ProtoPropertyData> propertyData);
    }
}
