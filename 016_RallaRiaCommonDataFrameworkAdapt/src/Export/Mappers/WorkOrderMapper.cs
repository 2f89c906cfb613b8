/*
 * Converts setup-model tasks and jobs into ADAPT WorkOrder objects and registers them in the
 * shared Documents collection. Each Map call first looks in Documents for a work order that
 * already carries the source id and returns it, so mapping the same task or job twice yields one
 * order. Jobs draw fields, farms, grower, notes, status and a planned-date time scope from the
 * injected mappers and the Catalog. Tasks draw an operator role, a last-modified time scope and
 * work items. Documents is read and changed along the way, so related calls must share the same
 * instance.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using AgGateway.ADAPT.ApplicationDataModel.ADM;
using AgGateway.ADAPT.ApplicationDataModel.Common;
using AgGateway.ADAPT.ApplicationDataModel.Documents;
using AgGateway.ADAPT.ApplicationDataModel.Equipment;
using AgGateway.ADAPT.ApplicationDataModel.Notes;
using RallaRia.CommonDataFramework.AdaptMapper.Extensions;
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using Task = RallaRia.CommonDataFramework.ObjectModel.Setup.Task;
using Field = AgGateway.ADAPT.ApplicationDataModel.Logistics.Field;
using Farm = AgGateway.ADAPT.ApplicationDataModel.Logistics.Farm;

namespace RallaRia.CommonDataFramework.AdaptMapper.Export.Mappers
{
	public class WorkOrderMapper : IWorkOrderMapper
	{
		private readonly IUniqueIdMapper _uniqueIdMapper;
		private readonly IFieldMapper _fieldMapper;
		private readonly INoteMapper _noteMapper;
		private readonly IStatusUpdateMapper _statusUpdateMapper;
		private readonly ITimeScopeMapper _timeScopeMapper;
		private readonly IPersonRoleMapper _personRoleMapper;
		private readonly IWorkItemMapper _workItemMapper;

		public WorkOrderMapper() : this(new UniqueIdMapper(), new FieldMapper(), new NoteMapper(),
			new StatusUpdateMapper(), new TimeScopeMapper(), new PersonRoleMapper(), new WorkItemMapper()) { }

		/// <summary>
		/// Lets callers supply their own mapper implementations. No null checks are made on them.
		/// </summary>
		public WorkOrderMapper(IUniqueIdMapper uniqueIdMapper, IFieldMapper fieldMapper, INoteMapper noteMapper,
			IStatusUpdateMapper statusUpdateMapper, ITimeScopeMapper timeScopeMapper, IPersonRoleMapper personRoleMapper,
			IWorkItemMapper workItemMapper)
		{
			_uniqueIdMapper = uniqueIdMapper;
			_fieldMapper = fieldMapper;
			_noteMapper = noteMapper;
			_statusUpdateMapper = statusUpdateMapper;
			_timeScopeMapper = timeScopeMapper;
			_personRoleMapper = personRoleMapper;
			_workItemMapper = workItemMapper;
		}

		/// <summary>
		/// Returns null, not an empty list, when tasks is null. Each task goes through the
		/// single-task overload, so orders from earlier tasks are already in documents when later
		/// ones are checked.
		/// </summary>
		public List<WorkOrder> Map(List<Task> tasks, Catalog catalog, Documents documents, Context context)
		{
			return tasks?.Select(x => Map(x, catalog, documents, context)).ToList();
		}

		public WorkOrder Map(Task task, Catalog catalog, Documents documents, Context context)
		{
			if (documents.WorkOrders.Select(x => x.Id.FindRallaRiaId()).ToList().Contains(task.Id))
			{
				// Single throws unless exactly one stored order matches the id.
				return documents.WorkOrders.Single(x => x.Id.IsMatchingId(task.Id.ToString()));
			}

			var workOrder = new WorkOrder
			{
				Description = task.Name,
				PersonRoleIds = FindAndMapPersonRole(task.Operator, catalog),
				TimeScopes = FindAndMapTimeScopes(task.LastModified, catalog, (DateContextEnum)11)
			};
			// This id is what the lookups at the start of Map and in AddToDocuments later match
			// against.
			workOrder.Id.UniqueIds.Add(_uniqueIdMapper.Map(task.Id));

			// With no machine and at least one implement, only the work item mapper runs. With a
			// machine, existing machine work items are also linked. A task with neither gets no
			// work items.
			if (task.Machine == null && task.Implements != null && task.Implements.Any())
			{
				FindAndMapWorkItem(task, catalog, documents, workOrder, context);
			}
			else if (task.Machine != null)
			{
				LinkWorkItemsToWorkOrder(task, catalog, documents, workOrder, context);
			}

			// Registration comes after work item mapping, so the order is not yet in documents
			// while its work items are built.
			AddToDocuments(documents, workOrder);
			return workOrder;
		}

		public List<WorkOrder> Map(ISetupModel setupModel, Catalog catalog, Documents documents)
		{
			// Returns null if setupModel or its Jobs is null. The setup model is passed on for
			// field lookup.
			return setupModel?.Jobs?.Select(x => Map(x, catalog, documents, setupModel)).ToList();
		}

		private WorkOrder Map(Job job, Catalog catalog, Documents documents, ISetupModel setupModel)
		{
			if (documents.WorkOrders.Select(x => x.Id.FindRallaRiaId()).ToList().Contains(job.Id))
			{
				return documents.WorkOrders.Single(x => x.Id.IsMatchingId(job.Id.ToString()));
			}

			var fields = FindAndMapFields(job.WorkDefinitions, catalog, setupModel);

			var workOrder = new WorkOrder
			{
				Description = job.Name,
				FieldIds = fields.Select(x => x.Id.ReferenceId).ToList(),
				FarmIds = fields.Select(x => x.FarmId.GetValueOrDefault()).ToList(),
				GrowerId = FindAndMapGrower(fields, catalog),
				Notes = FindAndMapReferenceNotes(job.Instructions, catalog),
				StatusUpdates = _statusUpdateMapper.Map(job.JobStatus),
				TimeScopes = FindAndMapTimeScopes(job.PlannedDate, catalog,
					(DateContextEnum)1)
			};
			// Both the sequence and the id are stored, but the existing-order check above matches
			// on the job id only.
			workOrder.Id.UniqueIds.Add(_uniqueIdMapper.Map(job.Sequence));
			workOrder.Id.UniqueIds.Add(_uniqueIdMapper.Map(job.Id));

			AddToDocuments(documents, workOrder);
			return workOrder;
		}

		private void LinkWorkItemsToWorkOrder(Task task, Catalog catalog, Documents documents, WorkOrder workOrder, Context context)
		{
			FindAndMapWorkItem(task, catalog, documents, workOrder, context);

			// Gathers the machine's device elements and their work item operations. Any stored
			// work item that references at least one of those operations gets this order's
			// reference id appended.
			var machineDeviceElements = catalog.FindBy<DeviceElement>(elements =>
				elements.Where(x => x.Id.FindRallaRiaId() == task.Machine.Id)).ToList();

			var workItemOperationIds =
				catalog.GetWorkItemOperations(documents, machineDeviceElements).Select(x => x.Id.ReferenceId);

			var workItems = documents.WorkItems.Where(w =>
				w.WorkItemOperationIds.Where(workItemOperationIds.Contains).ToList().Count > 0)
				.ToList();

			foreach (var item in workItems)
			{
				// Existing work items may have no list yet, so one is created before adding.
				if (item.WorkOrderIds == null)
				{
					item.WorkOrderIds = new List<int>();
				}
				item.WorkOrderIds.Add(workOrder.Id.ReferenceId);
			}
		}

		private void FindAndMapWorkItem(Task task, Catalog catalog, Documents documents, WorkOrder workOrder, Context context)
		{
			_workItemMapper.Map(task, workOrder, catalog, documents, context);
		}

		private List<int> FindAndMapPersonRole(Operator @operator, Catalog catalog)
		{
			var personRoleIds = new List<int>();
			// The result holds zero or one role id.
			var adaptRole = _personRoleMapper.Map(@operator, catalog);
			if (adaptRole != null)
			{
				personRoleIds.Add(adaptRole.Id.ReferenceId);
			}

			return personRoleIds;
		}

		private List<TimeScope> FindAndMapTimeScopes(DateTime? dateTime, Catalog catalog, DateContextEnum dateContext)
		{
			var timeScope = _timeScopeMapper.Map(dateTime, catalog, dateContext);
			// An empty list stands in for a null time scope, so callers never get null.
			return timeScope == null ? new List<TimeScope>() : new List<TimeScope> {timeScope};
		}

		private List<Note> FindAndMapReferenceNotes(List<JobInstruction> jobInstructions, Catalog catalog)
		{
			return jobInstructions == null ? new List<Note>() : _noteMapper.Map(jobInstructions, catalog);
		}

		private List<Field> FindAndMapFields(IEnumerable<WorkDefinition> workDefinitions, Catalog catalog,
			ISetupModel setupModel)
		{
			// No work definitions means empty FieldIds and FarmIds and a null grower.
			if (workDefinitions == null) return new List<Field>();

			// Definitions without a WorkLocation add null entries, which match no field id.
			var fieldIds = workDefinitions.Select(x => x.WorkLocation?.FieldRef).ToList();

			var desiredFields =
				setupModel.Fields.Where(x => fieldIds.Contains(x.Id.ToString()));

			// The mapper receives the whole setup model, so only the mapped fields matching the
			// job's work definitions are kept.
			return _fieldMapper.Map(setupModel, catalog, Context.Undefined)
				.Where(x => desiredFields.Any(f => x.Id.IsMatchingId(f.Id.ToString()))).ToList();
		}

		private int? FindAndMapGrower(IEnumerable<Field> fields, Catalog catalog)
		{
			var adaptFarmsIds = fields.Select(x => x.FarmId).ToList();

			// Takes the grower of the first catalog farm whose reference id is among the fields'
			// farm ids. For example, with farm ids 5 and 7 and catalog farms ordered 7 then 5,
			// farm 7's grower is used. The result is null if none match.
			var grower = catalog.FindBy<Farm>(farms => farms.FirstOrDefault(x => adaptFarmsIds.Contains(x.Id.ReferenceId)))?.GrowerId;

			return grower;
		}

		private void AddToDocuments(Documents documents, WorkOrder workOrder)
		{
			// Adds the order only when no stored order has the same RallaRia id. SingleOrDefault
			// throws if several already do.
			if (documents.WorkOrders.SingleOrDefault(x => x.Id.FindRallaRiaId() == workOrder.Id.FindRallaRiaId()) ==
				null)
				documents.AddToCollection(workOrder);
		}
	}
}
