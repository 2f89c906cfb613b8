/*
 * Builds framework tasks from ADAPT work orders or from a single work item. Each path finds its
 * work order, selects the matching work item operations from documents, and asks the catalog for a
 * machine and implements. The operator is resolved through the work order's person roles. Every
 * task is marked active and stamped with today's date, and its id and name are copied from the
 * work order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using AgGateway.ADAPT.ApplicationDataModel.ADM;
using AgGateway.ADAPT.ApplicationDataModel.Documents;
using AgGateway.ADAPT.ApplicationDataModel.Logistics;
using AgGateway.ADAPT.Representation.RepresentationSystem;
using AgGateway.ADAPT.Representation.RepresentationSystem.ExtensionMethods;
using RallaRia.CommonDataFramework.AdaptMapper.Extensions;
using RallaRia.CommonDataFramework.ObjectModel.Setup;

namespace RallaRia.CommonDataFramework.AdaptMapper.Import.Mappers
{
    public class TaskMapper : ITaskMapper
    {
        private readonly IOperatorMapper _operatorMapper;
        private readonly IMachineMapper _machineMapper;
        private readonly IImplementMapper _implementMapper;

        public TaskMapper() : this(new OperatorMapper(), new MachineMapper(), new ImplementMapper())
        {
        }

        public TaskMapper(IOperatorMapper operatorMapper, IMachineMapper machineMapper, IImplementMapper implementMapper)
        {
            _operatorMapper = operatorMapper;
            _machineMapper = machineMapper;
            _implementMapper = implementMapper;
        }

        /// <summary>
        /// Returns null when workOrders is null; otherwise it returns one task per work order, in
        /// input order.
        /// </summary>
        public List<Task> Map(Documents documents, Catalog catalog, IEnumerable<WorkOrder> workOrders)
        {
            return workOrders?.Select(x => Map(documents, catalog, x)).ToList();
        }

        /// <summary>
        /// Only the first entry of WorkOrderIds is used, and WorkOrderIds must be non-null here.
        /// Returns null when the work item is null, has no ids, or names a work order that is
        /// absent from documents. SingleOrDefault throws if two work orders share that reference
        /// id.
        /// </summary>
        public Task Map(Documents documents, Catalog catalog, WorkItem workItem)
        {
            if (workItem == null || !workItem.WorkOrderIds.Any())
            {
                return null;
            }

            var workOrder = documents.WorkOrders.SingleOrDefault(x => x.Id.ReferenceId == workItem.WorkOrderIds.First());
            if (workOrder == null)
            {
                return null;
            }

            // Operations come only from this work item's own operation ids.
            var workItemOperations = documents.WorkItemOperations.Where(x => workItem.WorkItemOperationIds.Contains(x.Id.ReferenceId)).ToList();

            var machine = catalog.GetMachine(workItemOperations);
            var implements = catalog.GetImplements(workItemOperations);

            var task = new Task
            {
                Id = workOrder.Id.FindRallaRiaId(),
                Active = true,
                LastModified = DateTime.Today,
                Name = workOrder.Description,
                Operator = _operatorMapper.Map(GetAdaptPerson(catalog, workOrder)),
                Machine = _machineMapper.Map(catalog, machine),
                Implements = _implementMapper.Map(catalog, implements)
            };

            return task;
        }

        /// <summary>
        /// The operator is always set, but machine and implements stay unset when documents has no
        /// work items or none of them reference this order. Operations from every referencing work
        /// item are pooled; items listing operations [1, 2] and [3] yield operations 1, 2 and 3.
        /// </summary>
        private Task Map(Documents documents, Catalog catalog, WorkOrder workOrder)
        {
            var task = new Task
            {
                Id = workOrder.Id.FindRallaRiaId(),
                Active = true,
                LastModified = DateTime.Today,
                Name = workOrder.Description,
                Operator = _operatorMapper.Map(GetAdaptPerson(catalog, workOrder))
            };

            if (documents.WorkItems == null)
            {
                return task;
            }
            var associatedWorkItems = documents.WorkItems.Where(x => x.WorkOrderIds != null && x.WorkOrderIds.Contains(workOrder.Id.ReferenceId)).ToList();
            if (!associatedWorkItems.Any())
            {
                return task;
            }

            var workItemOperationIds = associatedWorkItems.SelectMany(x => x.WorkItemOperationIds);
            var workItemOperations = documents.WorkItemOperations.Where(x => workItemOperationIds.Contains(x.Id.ReferenceId)).ToList();

            var machine = catalog.GetMachine(workItemOperations);
            var implements = catalog.GetImplements(workItemOperations);

            task.Machine = _machineMapper.Map(catalog, machine);
            task.Implements = _implementMapper.Map(catalog, implements);

            return task;
        }

        /// <summary>
        /// Returns the person behind the first catalog role that is both listed on the work order
        /// and coded as operator. Returns null when either list is missing or no operator role
        /// matches. SingleOrDefault throws if two persons share the role's person id.
        /// </summary>
        private static Person GetAdaptPerson(Catalog catalog, WorkOrder workOrder)
        {
            if (catalog.PersonRoles == null || workOrder.PersonRoleIds == null)
            {
                return null;
            }

            var role = catalog.PersonRoles.FirstOrDefault(x => workOrder.PersonRoleIds.Contains(x.Id.ReferenceId) && x.Role.Value.Code == DefinedTypeEnumerationInstanceList.dtiPersonRoleOperator.ToModelEnumMember().Code);

            if (role != null)
            {
                return catalog.Persons.SingleOrDefault(x => x.Id.ReferenceId == role.PersonId);
            }

            return null;
        }
    }
}
