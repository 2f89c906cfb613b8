/*
 * Maps framework MachineModel objects to RCD IMachineModel objects, either as a list or one model
 * at a time, each call also taking an ISetup.
 */
using System.Collections.Generic;
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Setup;

namespace RallaRia.CommonDataFramework.Plugins.RCDMapper.ExportMappers.Setup
{
    public interface IMachineModelMapper
    {
        IList<IMachineModel> Map(IList<MachineModel> machineModels, ISetup setup);

        IMachineModel Map(MachineModel machineModel, ISetup setup);
    }
}
