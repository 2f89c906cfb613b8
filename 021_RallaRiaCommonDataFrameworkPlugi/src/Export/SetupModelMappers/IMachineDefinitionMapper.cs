/*
 * Converts one object-model MachineDefinition into the card-model MachineDefinition, needing no
 * setup model or path.
 */
using RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.SetupModel;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.Export.SetupModelMappers
{
    public interface IMachineDefinitionMapper
    {
        MachineDefinition Map(ObjectModel.Setup.MachineDefinition machineDefinition);
    }
}
