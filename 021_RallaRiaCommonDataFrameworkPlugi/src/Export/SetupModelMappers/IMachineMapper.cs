/*
 * Converts object-model Machines into card-model Machines, given the setup model, which offers
 * FindMachine by Guid or name.
 */
using System.Collections.Generic;
using RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.SetupModel;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.Export.SetupModelMappers
{
    public interface IMachineMapper
    {
        List<Machine> Map(List<ObjectModel.Setup.Machine> comMachines, ISetupModel gen4SetupModel);
    }
}
