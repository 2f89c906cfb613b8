/*
 * Turns one ADAPT work order into a task. It finds the order's work items in the documents, then
 * their operations. From those operations and the catalog it finds the implements, the machine and
 * the grower's operator. Catalog extensions locate the implements and the machine, and injected
 * mappers then convert them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using AgGateway.ADAPT.ApplicationDataModel.ADM;
using AgGateway.ADAPT.ApplicationDataModel.Documents;
using AgGateway.ADAPT.ApplicationDataModel.Equipment;
using AgGateway.ADAPT.ApplicationDataModel.Logistics;
using RallaRia.CommonDataFramework.AdaptMapper.Extensions;
using RallaRia.CommonDataFramework.ObjectModel.Setup;

namespace RallaRia.CommonDataFramework.AdaptMapper.Import.Mappers
{
	public class JobTaskMapper : IJobTaskMapper
	{
		private readonly IImplementMapper _implementMapper;
		private readonly IMachineMapper _machineMapper;
		private readonly IOperatorMapper _operatorMapper;

		public JobTaskMapper()
			: this(new ImplementMapper(), new MachineMapper(), new OperatorMapper())
		{
		}

		public JobTaskMapper(IImplementMapper implementMapper, IMachineMapper machineMapper, IOperatorMapper operatorMapper)
		{
			_implementMapper = implementMapper;
			_machineMapper = machineMapper;
			_operatorMapper = operatorMapper;
		}

		public Task Map(Catalog catalog, Documents documents, WorkOrder workOrder)
		{
			if (workOrder == null)
			{
				return null;
			}

			// Work items are matched to the order by reference id, and their operation ids are
			// flattened into one sequence. Operations are then matched against those ids by
			// reference id. ToList runs this chain once, because the implement lookup and the
			// machine lookup both enumerate the result.
			var workItems = documents.WorkItems.Where(x => workOrder.WorkItemIds.Contains(x.Id.ReferenceId));
			var workItemOperationIds = workItems.SelectMany(x => x.WorkItemOperationIds);
			var workItemOperations =
				documents.WorkItemOperations.Where(x => workItemOperationIds.Contains(x.Id.ReferenceId)).ToList();

			return new Task
			{
				Active = true,
				Comment = workOrder.Description,
				Id = workOrder.Id.FindRallaRiaId(),
				Implements = GetImplements(catalog, workItemOperations),
				LastModified = workOrder.TimeScopes.GetLastModified(),
				Machine = GetMachine(catalog, workItemOperations),
				Name = workOrder.Description,
				Operator = GetOperator(catalog, workOrder.GrowerId),
			};
		}

		private List<Implement> GetImplements(Catalog catalog, IEnumerable<WorkItemOperation> workItemOperations)
		{
			var implements = catalog.GetImplements(workItemOperations);
			return _implementMapper.Map(catalog, implements);
		}

		private Machine GetMachine(Catalog catalog, IEnumerable<WorkItemOperation> workItemOperations)
		{
			var machine = catalog.GetMachine(workItemOperations);
			return _machineMapper.Map(catalog, machine);
		}

		private Operator GetOperator(Catalog catalog, Int32? growerId)
		{
			// A null grower id gives no operator. SingleOrDefault throws if more than one person
			// has the grower's reference id, and it hands null to the operator mapper if none
			// does.
			return growerId == null ? null : _operatorMapper.Map(catalog.Persons.SingleOrDefault(x => x.Id.ReferenceId == growerId.Value));
		}
	}
}
