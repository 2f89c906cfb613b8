/*
 * Declares two ways to build an ADAPT ImplementConfiguration: from a JOL.Frame identified by a
 * Guid, or from a JOD.ImplementDefinition plus a JOD.Implement with a Context. Both take the
 * Catalog and an integer implement reference id.
 */
using AgGateway.ADAPT.ApplicationDataModel.ADM;
using AgGateway.ADAPT.ApplicationDataModel.Equipment;
using JOD = RallaRia.CommonDataFramework.ObjectModel.Setup;
using JOL = RallaRia.CommonDataFramework.ObjectModel.Log;
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using System;

namespace RallaRia.CommonDataFramework.AdaptMapper.Export.Mappers {
    public interface IImplementConfigurationMapper {
        ImplementConfiguration Map(Catalog catalog, JOL.Frame frame, Guid uniqueFrameId, int implementReferenceId);
        ImplementConfiguration Map(Catalog catalog, JOD.ImplementDefinition implementDefinition, JOD.Implement cdfImplement, int implementReferenceId, Context isSetupOrDoc);
    }
}
