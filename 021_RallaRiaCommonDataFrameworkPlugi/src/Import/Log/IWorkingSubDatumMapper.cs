/*
 * Declares a contract that converts a list of ProtoWorkingSubDatum into a list of Log
 * WorkingSubDatum.
 */
using RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Models.Protobuf.session;
using RallaRia.CommonDataFramework.ObjectModel.Log;
using System.Collections.Generic;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.Import.Log
{
    public interface IWorkingSubDatumMapper
    {
        /// <summary>
        /// The input and the output are both List, so the caller receives a concrete, indexable
        /// collection.
        /// </summary>
        List<WorkingSubDatum> Map(List<ProtoWorkingSubDatum> protoWorkingSubDatums);
    }
}
