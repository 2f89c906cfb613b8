/*
 * Declares three ways to produce ADAPT DeviceModel objects for machine models: from one
 * JOD.MachineModel, from a list of them, or from a JOL.Frame with its Guid. Each overload takes
 * the Catalog.
 */
using AgGateway.ADAPT.ApplicationDataModel.ADM;
using AgGateway.ADAPT.ApplicationDataModel.Equipment;
using System.Collections.Generic;
using JOD = RallaRia.CommonDataFramework.ObjectModel.Setup;
using JOL = RallaRia.CommonDataFramework.ObjectModel.Log;
using System;


namespace RallaRia.CommonDataFramework.AdaptMapper.Export.Mappers {
    public interface IMachineModelMapper {
        DeviceModel Map(JOD.MachineModel machineModel, Catalog catalog);
        List<DeviceModel> Map(List<JOD.MachineModel> machineModels, Catalog catalog);
        DeviceModel Map(JOL.Frame machineModels, Guid uniqueFrameId, Catalog catalog);
    }
}
