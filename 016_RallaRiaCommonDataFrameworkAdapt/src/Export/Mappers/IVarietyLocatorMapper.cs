/*
 * Declares one call that reads a JOD.ISetupModel with the Catalog and returns a sequence of ADAPT
 * ReferenceLayer objects.
 */
using AgGateway.ADAPT.ApplicationDataModel.ADM;
using AgGateway.ADAPT.ApplicationDataModel.ReferenceLayers;
using System.Collections.Generic;
using JOD = RallaRia.CommonDataFramework.ObjectModel.Setup;


namespace RallaRia.CommonDataFramework.AdaptMapper.Export.Mappers {
    public interface IVarietyLocatorMapper {
        IEnumerable<ReferenceLayer> Map(JOD.ISetupModel setupModel, Catalog catalog);
    }
}
