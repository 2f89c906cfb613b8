/*
 * Declares one call that returns ADAPT reference layers from an ISetupModel and the Catalog.
 */
using AgGateway.ADAPT.ApplicationDataModel.ADM;
using AgGateway.ADAPT.ApplicationDataModel.ReferenceLayers;
using System.Collections.Generic;
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using ReferenceLayer = AgGateway.ADAPT.ApplicationDataModel.ReferenceLayers.ReferenceLayer;

namespace RallaRia.CommonDataFramework.AdaptMapper.Export.Mappers {
    public interface IFlagSessionMapper {
        IEnumerable<ReferenceLayer> Map(ISetupModel setupModel, Catalog catalog);
    }
}
