/*
 * Declares a contract that converts a list of ConnectionDistance entries into Setup
 * ConnectionDistances against an ISetupModel.
 */
using RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.SetupModel;
using Setup = RallaRia.CommonDataFramework.ObjectModel.Setup;
using System.Collections.Generic;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.Import.SetupModelMappers
{
    public interface IConnectionDistanceMapper
    {
        List<Setup.ConnectionDistance> Map(List<ConnectionDistance> gen4ConnectionDistances, Setup.ISetupModel comSetupModel);
    }
}
