/*
 * Declares three ways to produce ADAPT DeviceModel objects for implement models: from one
 * JOD.ImplementModel, from a list of them, or from a JOL.Frame with its Guid. Every overload takes
 * the Catalog.
 */
using AgGateway.ADAPT.ApplicationDataModel.ADM;
using AgGateway.ADAPT.ApplicationDataModel.Equipment;
using System.Collections.Generic;
using JOD = RallaRia.CommonDataFramework.ObjectModel.Setup;
using JOL = RallaRia.CommonDataFramework.ObjectModel.Log;
using System;

namespace RallaRia.CommonDataFramework.AdaptMapper.Export.Mappers {
    public interface IImplementModelMapper {
        DeviceModel Map(JOD.ImplementModel cdfImplementModel, Catalog catalog);
        List<DeviceModel> Map(List<JOD.ImplementModel> cdfImplementModels, Catalog catalog);
        DeviceModel Map(JOL.Frame frame, Guid uniqueFrameId, Catalog catalog);
    }
}
