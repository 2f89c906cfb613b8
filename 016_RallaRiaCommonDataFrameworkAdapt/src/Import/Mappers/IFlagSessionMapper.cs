/*
 * Declares producing a list of FlagInstance objects from a list of ADAPT reference layers, with
 * the catalog passed alongside the layers.
 */
using AdaptApplicationDataModel = AgGateway.ADAPT.ApplicationDataModel;
using System.Collections.Generic;
using RallaRia.CommonDataFramework.ObjectModel.Setup;

namespace RallaRia.CommonDataFramework.AdaptMapper.Import.Mappers
{
    public interface IFlagSessionMapper
    {
        List<FlagInstance> Map(List<AdaptApplicationDataModel.ReferenceLayers.ReferenceLayer> referenceLayers, AdaptApplicationDataModel.ADM.Catalog catalog);
    }
}
