/*
 * Declares two ways to build ADAPT WorkItemOperation objects: a list from JOD.Implement objects,
 * or one from a JOD.Machine. Both take the Catalog, the Documents and a Context.
 */
using AgGateway.ADAPT.ApplicationDataModel.ADM;
using AgGateway.ADAPT.ApplicationDataModel.Documents;
using System.Collections.Generic;
using JOD = RallaRia.CommonDataFramework.ObjectModel.Setup;
using RallaRia.CommonDataFramework.ObjectModel.Setup;


namespace RallaRia.CommonDataFramework.AdaptMapper.Export.Mappers {
    public interface IWorkItemOperationMapper {
        List<WorkItemOperation> Map(List<JOD.Implement> implements, Catalog catalog, Documents documents, Context context);
        WorkItemOperation Map(JOD.Machine machine, Catalog catalog, Documents documents, Context context);
    }
}
