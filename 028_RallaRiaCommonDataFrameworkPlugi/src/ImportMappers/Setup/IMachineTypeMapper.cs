/*
 * Contract for mapping IMachineType items into MachineType objects, either as a whole list or one
 * at a time, using the setup model.
 */
using System.Collections.Generic;
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Setup;

namespace RallaRia.CommonDataFramework.Plugins.RCDMapper.ImportMappers.Setup
{
    public interface IMachineTypeMapper
    {
        List<MachineType> Map(IList<IMachineType> machineTypes, ISetupModel setupModel);
        MachineType Map(IMachineType machineType, ISetupModel setupModel);
    }
}
