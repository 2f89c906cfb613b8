/*
 * Declares three ways to build ADAPT WorkOrder objects: a list from JOD.Task objects, one from a
 * single task, or a list drawn from a whole ISetupModel.
 */
using System.Collections.Generic;
using AgGateway.ADAPT.ApplicationDataModel.ADM;
using AgGateway.ADAPT.ApplicationDataModel.Documents;
using JOD = RallaRia.CommonDataFramework.ObjectModel.Setup;
using RallaRia.CommonDataFramework.ObjectModel.Setup;


namespace RallaRia.CommonDataFramework.AdaptMapper.Export.Mappers {
    public interface IWorkOrderMapper {
        List<WorkOrder> Map(List<JOD.Task> tasks, Catalog catalog, Documents documents, Context context);
        WorkOrder Map(JOD.Task task, Catalog catalog, Documents documents, Context context);
        /// <summary>
        /// The setup-model overload takes no Context, unlike the two task-based overloads.
        /// </summary>
        List<WorkOrder> Map(ISetupModel setupModel, Catalog catalog, Documents documents);
    }
}
