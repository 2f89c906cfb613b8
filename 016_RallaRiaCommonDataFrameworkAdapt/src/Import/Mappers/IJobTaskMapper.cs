/*
 * Declares building one Task from a single ADAPT work order, given the catalog and documents.
 */
using adm = AgGateway.ADAPT.ApplicationDataModel;
using RallaRia.CommonDataFramework.ObjectModel.Setup;

namespace RallaRia.CommonDataFramework.AdaptMapper.Import.Mappers
{
    public interface IJobTaskMapper
    {
        Task Map(adm.ADM.Catalog catalog, adm.ADM.Documents documents, adm.Documents.WorkOrder workOrder);
    }
}
