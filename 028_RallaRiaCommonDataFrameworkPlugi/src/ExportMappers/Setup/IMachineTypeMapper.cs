/*
 * Maps framework MachineType objects to RCD IMachineType objects, either as a list or one type at
 * a time, each call also taking an ISetup.
 */
using System.Collections.Generic;
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Setup;

namespace RallaRia.CommonDataFramework.Plugins.RCDMapper.ExportMappers.Setup
{
    public interface IMachineTypeMapper
    {
        IList<IMachineType> Map(IList<MachineType> machineTypes, ISetup setup);

        IMachineType Map(MachineType machineType, ISetup setup);
    }
}
