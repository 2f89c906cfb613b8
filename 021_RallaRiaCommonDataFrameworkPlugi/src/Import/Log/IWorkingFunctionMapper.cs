/*
 * Declares the contract that builds the Log WorkingFunction array from proto working functions,
 * using a stream factory, reference data, product allocations and an optional GPS id.
 */
using LogModel = RallaRia.CommonDataFramework.ObjectModel.Log;
using RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Models.Protobuf.session;
using System.Collections.Generic;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.Import.Log
{
    public interface IWorkingFunctionMapper
    {
        /// <summary>
        /// The productAllocations are the session proto type, not the Log model type, since
        /// ProductAllocation is resolved only through the session import.
        /// </summary>
        LogModel.WorkingFunction[] Map(IEnumerable<ProtoWorkingFunction> workingFunctions, IStreamFactory streamFactory, ReferenceDataContext referenceDataContext, List<ProductAllocation> productAllocations, uint? gpsId);
    }
}
