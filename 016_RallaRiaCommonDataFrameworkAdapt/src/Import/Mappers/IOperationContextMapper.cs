/*
 * Declares building one OperationsContext from a single ADAPT logged data entry, with the catalog
 * and documents containers passed alongside it.
 */
using IAgAdaptApplicationDataModel = AgGateway.ADAPT.ApplicationDataModel;
using RallaRia.CommonDataFramework.ObjectModel.Log;
using RallaRia.CommonDataFramework.ObjectModel.Setup;

namespace RallaRia.CommonDataFramework.AdaptMapper.Import.Mappers
{
    public interface IOperationContextMapper
    {
        OperationsContext Map(IAgAdaptApplicationDataModel.ADM.Catalog catalog, IAgAdaptApplicationDataModel.ADM.Documents documents,
            IAgAdaptApplicationDataModel.LoggedData.LoggedData loggedData);
    }
}
