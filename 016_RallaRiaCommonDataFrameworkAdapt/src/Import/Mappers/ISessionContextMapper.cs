/*
 * Declares building a SessionContext from one ADAPT logged data entry plus the catalog, documents
 * and an already mapped Task.
 */
using ADM = AgGateway.ADAPT.ApplicationDataModel;
using RallaRia.CommonDataFramework.ObjectModel.Log;
using RallaRia.CommonDataFramework.ObjectModel.Setup;

namespace RallaRia.CommonDataFramework.AdaptMapper.Import.Mappers
{
    public interface ISessionContextMapper
    {
        SessionContext Map(ADM.ADM.Catalog catalog, ADM.ADM.Documents documents, ADM.LoggedData.LoggedData loggedData, Task task);
    }
}
