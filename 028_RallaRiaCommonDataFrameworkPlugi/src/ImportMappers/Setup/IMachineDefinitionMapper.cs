/*
 * Contract that maps one IMachineDefinition into a MachineDefinition, with the setup model
 * available.
 */
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Setup;

namespace RallaRia.CommonDataFramework.Plugins.RCDMapper.ImportMappers.Setup
{
    public interface IMachineDefinitionMapper
    {
        MachineDefinition Map(IMachineDefinition machineDefinition, ISetupModel setupModel);
    }
}
