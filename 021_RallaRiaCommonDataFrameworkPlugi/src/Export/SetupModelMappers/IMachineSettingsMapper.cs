/*
 * Maps object-model MachineSettings to the card-model MachineSettings, reached through the
 * relative CardModel.SetupModel name.
 */
using RallaRia.CommonDataFramework.ObjectModel.Setup;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.Export.SetupModelMappers
{
    public interface IMachineSettingsMapper
    {
        CardModel.SetupModel.MachineSettings Map(ObjectModel.Setup.MachineSettings machineDefinitionMachineSettings);
    }
}
