/*
 * Declares a contract that converts a list of ProtoWorkingContainer into Log WorkingContainer
 * objects.
 */
using System.Collections.Generic;
using RallaRia.CommonDataFramework.ObjectModel.Log;
using RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Models.Protobuf.session;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.Import.Log
{
    public interface IWorkingContainerMapper
    {
        /// <summary>
        /// Both the input and the result are concrete List types, so the caller receives an
        /// indexable collection.
        /// </summary>
        List<WorkingContainer> Map(List<ProtoWorkingContainer> protoWorkingContainers);
    }
}
