/*
 * Declares the contract that converts a whole list of session ProductAllocation entries into Log
 * model ProductAllocation entries in a single call.
 */
using System.Collections.Generic;
using LogModel = RallaRia.CommonDataFramework.ObjectModel.Log;
using RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Models.Protobuf.session;
using RallaRia.CommonDataFramework.ObjectModel;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.Import.Log
{
    public interface IProductAllocationMapper
    {
        /// <summary>
        /// The reference data, working functions and import settings are passed once for the whole
        /// list, not once per allocation, and the working functions must be mapped before this
        /// call.
        /// </summary>
        List<LogModel.ProductAllocation> Map(List<RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Models.Protobuf.session.ProductAllocation> productAllocations,
            ReferenceDataContext referenceDataContext, List<LogModel.WorkingFunction> workingFunctions, ImportSettings importSettings);
    }
}
