/*
 * Declares building variety locators from ADAPT reference layers, with the catalog passed first
 * and the layers as a sequence.
 */
using System.Collections.Generic;
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using adm = AgGateway.ADAPT.ApplicationDataModel;

namespace RallaRia.CommonDataFramework.AdaptMapper.Import.Mappers
{
    public interface IVarietyLocatorMapper
    {
        List<VarietyLocator> Map(adm.ADM.Catalog catalog, IEnumerable<adm.ReferenceLayers.ReferenceLayer> referenceLayers);
    }
}
