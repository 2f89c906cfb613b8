/*
 * Declares one call that builds an ADAPT WorkItem from a JOD.Task together with a WorkOrder, the
 * Catalog, the Documents and a Context.
 */
using AgGateway.ADAPT.ApplicationDataModel.ADM;
using AgGateway.ADAPT.ApplicationDataModel.Documents;
using JOD = RallaRia.CommonDataFramework.ObjectModel.Setup;
using RallaRia.CommonDataFramework.ObjectModel.Setup;


namespace RallaRia.CommonDataFramework.AdaptMapper.Export.Mappers {
    public interface IWorkItemMapper {
        WorkItem Map(JOD.Task task, WorkOrder workOrder, Catalog catalog, Documents documents, Context context);
    }
}
