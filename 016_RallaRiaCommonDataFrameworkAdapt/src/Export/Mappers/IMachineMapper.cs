/*
 * Declares three ways to produce ADAPT DeviceElement objects for machines: a list from JOD.Machine
 * objects, one from a single machine with a Context, or one from a JOL.Frame with its Guid.
 */
using AgGateway.ADAPT.ApplicationDataModel.ADM;
using AgGateway.ADAPT.ApplicationDataModel.Equipment;
using System.Collections.Generic;
using JOD = RallaRia.CommonDataFramework.ObjectModel.Setup;
using JOL = RallaRia.CommonDataFramework.ObjectModel.Log;
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using System;

namespace RallaRia.CommonDataFramework.AdaptMapper.Export.Mappers {
    public interface IMachineMapper {
        List<DeviceElement> Map(List<JOD.Machine> cdfMachines, Catalog catalog);
        DeviceElement Map(JOD.Machine cdfMachines, Catalog catalog, Context isSetupOrDoc);
        DeviceElement Map(JOL.Frame frame, Guid uniqueFrameId, Catalog catalog);
    }
}
