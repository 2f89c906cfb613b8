/*
 * Declares the contract that converts a CardModel session OperationsContext into the object
 * model's Log OperationsContext, using reference data, working functions and import settings that
 * the caller supplies.
 */
using RallaRia.CommonDataFramework.ObjectModel.Log;
using System.Collections.Generic;
using RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Models.Protobuf.session;
using RallaRia.CommonDataFramework.ObjectModel;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.Import.Log
{
    public interface IOperationsContextMapper
    {
        /// <summary>
        /// Both types are named OperationsContext, so each one is written with its full namespace;
        /// the working functions must already be mapped, because they come in as an argument.
        /// </summary>
        RallaRia.CommonDataFramework.ObjectModel.Log.OperationsContext Map(RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Models.Protobuf.session.OperationsContext operationsContext,
            ReferenceDataContext referenceDataContext, List<WorkingFunction> workingFunctions, ImportSettings importSettings);
    }
}
