/*
 * Declares three ways to produce ADAPT DeviceElement objects for implements: a list from a
 * sequence of JOD.Implement, one from a single implement, or one from a JOL.Frame with its Guid.
 */
using AgGateway.ADAPT.ApplicationDataModel.ADM;
using AgGateway.ADAPT.ApplicationDataModel.Equipment;
using System.Collections.Generic;
using JOD = RallaRia.CommonDataFramework.ObjectModel.Setup;
using JOL = RallaRia.CommonDataFramework.ObjectModel.Log;
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using System;


namespace RallaRia.CommonDataFramework.AdaptMapper.Export.Mappers {
    public interface IImplementMapper {
        List<DeviceElement> Map(IEnumerable<JOD.Implement> cdfImplements, Catalog catalog, Context isSetupOrDoc);
        DeviceElement Map(JOD.Implement cdfImplement, Catalog catalog, Context isSetupOrDoc);
        /// <summary>
        /// The frame overload takes no Context, unlike the two Setup-based overloads.
        /// </summary>
        DeviceElement Map(JOL.Frame frame, Guid uniqueFrameId, Catalog catalog);
    }
}
