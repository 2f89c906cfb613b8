/*
 * Declares building one WorkingFunction from ADAPT operation data, given the catalog, documents, a
 * start date and already mapped products.
 */
using RallaRia.CommonDataFramework.ObjectModel.Log;
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using ADM = AgGateway.ADAPT.ApplicationDataModel;

namespace RallaRia.CommonDataFramework.AdaptMapper.Import.Mappers
{
    public interface IWorkingFunctionMapper
    {
        WorkingFunction Map(ADM.ADM.Catalog catalog, ADM.ADM.Documents documents, ADM.LoggedData.OperationData operationData, System.DateTime startDate, Products products);
    }
}
