/*
 * Declares the contract that builds Setup FlagInstances from a SetupModel, the Setup.SetupModel
 * and a setup path.
 */
using RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.SetupModel;
using Setup = RallaRia.CommonDataFramework.ObjectModel.Setup;
using System.Collections.Generic;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.Import.SetupModelMappers
{
    public interface IFlagInstanceMapper
    {
        List<Setup.FlagInstance> Map(SetupModel setupModel, Setup.SetupModel comSetupModel, string setupPath);
    }
}
