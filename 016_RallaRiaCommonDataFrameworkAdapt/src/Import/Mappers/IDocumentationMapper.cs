/*
 * Declares building documentation entries from the ADAPT catalog, the documents container and a
 * sequence of logged data, returned as an IEnumerable of IDocumentation.
 */
using System.Collections.Generic;
using AdaptApplicationDataModel = AgGateway.ADAPT.ApplicationDataModel;
using RallaRia.CommonDataFramework.ObjectModel.Log;

namespace RallaRia.CommonDataFramework.AdaptMapper.Import.Mappers
{
    public interface IDocumentationMapper
    {
        IEnumerable<IDocumentation> Map(AdaptApplicationDataModel.ADM.Catalog catalog, AdaptApplicationDataModel.ADM.Documents documents,
            IEnumerable<AdaptApplicationDataModel.LoggedData.LoggedData> loggedData);
    }
}
