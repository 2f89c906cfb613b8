/*
 * Declares building the whole SetupModel from the ADAPT catalog, documents and a sequence of
 * reference layers.
 */
using System.Collections.Generic;
using ADM = AgGateway.ADAPT.ApplicationDataModel;
using RallaRia.CommonDataFramework.ObjectModel.Setup;

namespace RallaRia.CommonDataFramework.AdaptMapper.Import.Mappers
{
    public interface ISetupModelMapper
    {
        SetupModel Map(ADM.ADM.Catalog catalog, ADM.ADM.Documents documents, IEnumerable<ADM.ReferenceLayers.ReferenceLayer> referenceLayers);
    }
}
