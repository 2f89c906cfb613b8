/*
 * Declares two ways to build an ADAPT MachineConfiguration: from a JOD.Machine with a Context, or
 * from a JOL.Frame identified by a Guid. Both take the Catalog first and an integer machine
 * reference id.
 */
using AgGateway.ADAPT.ApplicationDataModel.ADM;
using AgGateway.ADAPT.ApplicationDataModel.Equipment;
using System;
using JOD = RallaRia.CommonDataFramework.ObjectModel.Setup;
using JOL = RallaRia.CommonDataFramework.ObjectModel.Log;
using RallaRia.CommonDataFramework.ObjectModel.Setup;


namespace RallaRia.CommonDataFramework.AdaptMapper.Export.Mappers {
    public interface IMachineConfigurationMapper {
        MachineConfiguration Map(Catalog catalog, JOD.Machine machine, int machineReferenceId, Context isSetupOrDoc);
        MachineConfiguration Map(Catalog catalog, JOL.Frame frame, Guid uniqueFrameId, int machineReferenceId);
    }
}
