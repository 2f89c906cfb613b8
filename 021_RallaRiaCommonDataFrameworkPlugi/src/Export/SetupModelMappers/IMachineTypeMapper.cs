/*
 * Converts object-model MachineType entries into card-model ones, given the setup model, which
 * offers FindMachineType by Guid or name.
 */
using System.Collections.Generic;
using RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.SetupModel;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.Export.SetupModelMappers
{
    public interface IMachineTypeMapper
    {
        List<MachineType> Map(List<ObjectModel.Setup.MachineType> comMachineTypes, ISetupModel gen4SetupModel);
    }
}
