using AgGateway.ADAPT.ApplicationDataModel.ADM;
using AgGateway.ADAPT.ApplicationDataModel.Documents;
using RallaRia.CommonDataFramework.AdaptMapper.Extensions;
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using System;
using System.Collections.Generic;
using System.Linq;

namespace RallaRia.CommonDataFramework.AdaptMapper.Export.Mappers
{
    /// <summary>
    /// This class maps a one or multiple library Task(s) and associated entities to a ADAPT WorkItem
    /// </summary>
    public class WorkItemMapper : IWorkItemMapper
    {
        private readonly IWorkItemOperationMapper _workItemOperationMapper;

        public WorkItemMapper() : this(new WorkItemOperationMapper())
        {

        }
        public WorkItemMapper(IWorkItemOperationMapper workItemOperationMapper)
        {
            _workItemOperationMapper = workItemOperationMapper;
        }

        /// <summary>
        /// Operation ids come from the task's implements first, followed by at most one for its
        /// machine.
        /// </summary>
        public WorkItem Map(ObjectModel.Setup.Task task, WorkOrder workOrder, Catalog catalog, Documents documents, Context context)
        {
            var workItem = new WorkItem
            {
                WorkOrderIds = new List<int> { workOrder.Id.ReferenceId },
                WorkItemOperationIds = FindAndMapWorkItemOperations(task.Implements, task.Machine, catalog, documents, context)
            };

            //add the workitem to the collection of mapped workitems - this needs to be done before grabbing the referenceId because the referenceId is assigned within the Documents.AddToCollection call 
            documents.AddToCollection(workItem);
            return workItem;
        }

        /// <summary>
        /// The machine's operation id is appended after the implement ids when the machine maps to
        /// an operation.
        /// </summary>
        private List<int> FindAndMapWorkItemOperations(List<Implement> cdfImplements,
            Machine machine, Catalog catalog, Documents documents, Context context)
        {
            var workItemOperationIds = FindAndMapImplementWorkItemOperations(cdfImplements, catalog, documents, context);
            //assuming for now that there will only ever be one machine per task
            var machineWorkItemOperation = _workItemOperationMapper.Map(machine, catalog, documents, context);
            if (machineWorkItemOperation != null)
            {
                workItemOperationIds.Add(machineWorkItemOperation.Id.ReferenceId);
            }

            return workItemOperationIds;
        }

        /// <summary>
        /// Existing operations found through the implements' device elements are reused. New ones
        /// are mapped only when none exist, which avoids duplicate operations across tasks.
        /// </summary>
        private List<int> FindAndMapImplementWorkItemOperations(List<Implement> cdfImplements,
            Catalog catalog, Documents documents, Context context)
        {
            if (cdfImplements == null || !cdfImplements.Any())
            {
                return new List<int>();
            }

            //this needs to happen before the following FindBy statement because it
            //utilizes ToList() and therefore evaluates immediately instead of being
            //lazily evaluated
            List<Guid> implementIds = cdfImplements.Select(y => y.Id).ToList();
            IEnumerable<AgGateway.ADAPT.ApplicationDataModel.Equipment.DeviceElement> devices =
                catalog.FindBy<AgGateway.ADAPT.ApplicationDataModel.Equipment.DeviceElement>(elements => elements
                .Where(x => implementIds.Contains(x.Id.FindRallaRiaId()))
                );
            //find any existing WorkItemOperations that use the one of the sources from the speciifed devices
            List<AgGateway.ADAPT.ApplicationDataModel.Documents.WorkItemOperation> workItemOperations =
                catalog.GetWorkItemOperations(documents, devices);
            // When any existing operation is found, the implements are not mapped again, even if
            // some of them have no matching operation.
            if (workItemOperations != null && workItemOperations.Any())
            {
                return workItemOperations.Select(x => x.Id.ReferenceId).ToList();
            }

            //none exist, map new WorkItemOperations utilizing the specified implements
            List<AgGateway.ADAPT.ApplicationDataModel.Documents.WorkItemOperation> mappedWorkItemOperations =
                _workItemOperationMapper.Map(cdfImplements, catalog, documents, context);
            // A null result from the operation mapper yields an empty id list.
            if (mappedWorkItemOperations != null)
            {
                return mappedWorkItemOperations.Select(x => x.Id.ReferenceId).ToList();
            }
            return new List<int>();
        }
    }
}
