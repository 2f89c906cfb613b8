/*
 * Declares one call that reads a JOD.ISetupModel with the Catalog and returns a sequence of ADAPT
 * ReferenceLayer objects.
 */
using System.Collections.Generic;
using AgGateway.ADAPT.ApplicationDataModel.ADM;
using AgGateway.ADAPT.ApplicationDataModel.ReferenceLayers;
using JOD = RallaRia.CommonDataFramework.ObjectModel.Setup;


namespace RallaRia.CommonDataFramework.AdaptMapper.Export.Mappers {
    public interface IReferenceLayerMapper {
        IEnumerable<ReferenceLayer> Map(JOD.ISetupModel setupModel, Catalog catalog);
    }
}
