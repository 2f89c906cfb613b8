/*
 * Declares conversion of ADAPT device models into machine models, as a list or singly; neither
 * overload takes the catalog, so the device model supplies the input.
 */
using System.Collections.Generic;
using AdaptApplicationDataModel = AgGateway.ADAPT.ApplicationDataModel;
using RallaRia.CommonDataFramework.ObjectModel.Setup;

namespace RallaRia.CommonDataFramework.AdaptMapper.Import.Mappers
{
    public interface IMachineModelMapper
    {
        List<MachineModel> Map(List<AdaptApplicationDataModel.Equipment.DeviceModel> machineModels);

        MachineModel Map(AdaptApplicationDataModel.Equipment.DeviceModel machineModel);
    }
}
