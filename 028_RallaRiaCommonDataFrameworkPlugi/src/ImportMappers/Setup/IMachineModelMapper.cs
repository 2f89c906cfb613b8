/*
 * Contract for mapping IMachineModel items into MachineModel objects, either as a whole list or
 * one at a time, using the setup model.
 */
using System.Collections.Generic;
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Setup;

namespace RallaRia.CommonDataFramework.Plugins.RCDMapper.ImportMappers.Setup
{
    public interface IMachineModelMapper
    {
        List<MachineModel> Map(IList<IMachineModel> machineModels, ISetupModel setupModel);
        MachineModel Map(IMachineModel machineModel, ISetupModel setupModel);
    }
}
