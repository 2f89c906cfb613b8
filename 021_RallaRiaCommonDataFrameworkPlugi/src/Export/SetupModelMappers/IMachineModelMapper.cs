/*
 * Converts object-model MachineModel entries into card-model ones, given the setup model, which
 * offers FindMachineModel by Guid or name.
 */
using System.Collections.Generic;
using RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.SetupModel;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.Export.SetupModelMappers
{
    public interface IMachineModelMapper
    {
        List<MachineModel> Map(List<ObjectModel.Setup.MachineModel> comMachineModels, ISetupModel gen4SetupModel);
    }
}
