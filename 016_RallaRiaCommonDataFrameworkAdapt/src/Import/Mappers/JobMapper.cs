/*
 * Builds jobs from ADAPT work orders and hands each part of a job to an injected mapper. Notes
 * become instructions, the first status update becomes a job status, and time scopes become a
 * planned date. The catalog and documents become a task, work definitions and a work assignment.
 * The parameterless constructor wires up the default mappers, and the other constructor lets
 * callers swap them out. The task from the task mapper is used twice: its id becomes the job's
 * work description, and it is also the input for the work assignment mapper.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using AgGateway.ADAPT.ApplicationDataModel.ADM;
using AgGateway.ADAPT.ApplicationDataModel.Common;
using AgGateway.ADAPT.ApplicationDataModel.Documents;
using RallaRia.CommonDataFramework.AdaptMapper.Extensions;
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using Task = RallaRia.CommonDataFramework.ObjectModel.Setup.Task;

namespace RallaRia.CommonDataFramework.AdaptMapper.Import.Mappers
{
	public class JobMapper : IJobMapper
	{
		private readonly IWorkDefinitionMapper _workDefinitionMapper;
		private readonly IJobNoteMapper _jobNoteMapper;
		private readonly IJobStatusMapper _jobStatusMapper;
		private readonly IJobTaskMapper _jobTaskMapper;
		private readonly IDateTimeMapper _dateTimeMapper;
		private readonly IWorkAssignmentMapper _workAssignmentMapper;

		public JobMapper()
			: this(
				new WorkDefinitionMapper(), new JobInstructionsMapper(), new JobStatusMapper(), new JobTaskMapper(),
				new DateTimeMapper(), new WorkAssignmentMapper())
		{
		}

		public JobMapper(IWorkDefinitionMapper workDefinitionMapper, IJobNoteMapper jobNoteMapper,
			IJobStatusMapper jobStatusMapper, IJobTaskMapper jobTaskMapper, IDateTimeMapper dateTimeMapper,
			IWorkAssignmentMapper workAssignmentMapper)
		{
			_workDefinitionMapper = workDefinitionMapper;
			_jobNoteMapper = jobNoteMapper;
			_jobStatusMapper = jobStatusMapper;
			_jobTaskMapper = jobTaskMapper;
			_dateTimeMapper = dateTimeMapper;
			_workAssignmentMapper = workAssignmentMapper;
		}

		public List<Job> Map(Catalog catalog, Documents documents, IEnumerable<WorkOrder> workOrder,
			IEnumerable<Field> fields)
		{
			// A null sequence gives null rather than an empty list, so callers must check for
			// null.
			if (workOrder == null)
			{
				return null;
			}

			// Null work orders are dropped, and so are those with a null or empty field id list.
			// The result can therefore be shorter than the input.
			return
				workOrder.Where(wo => wo != null)
					.Where(wo => wo.FieldIds != null && wo.FieldIds.Any())
					.Select(wo => Map(catalog, documents, wo, fields)).ToList();
		}

		private Job Map(Catalog catalog, Documents documents, WorkOrder workOrder, IEnumerable<Field> fields)
		{
			// Time scopes are read as GMT. PlannedDateSpecified below is true only when a date
			// came back.
			var plannedDate = _dateTimeMapper.Map(workOrder.TimeScopes, DateContextEnum.GreenwichMeanTime);
			var jdId = workOrder.Id.FindRallaRiaId();
			var workDescription = WorkDescription(catalog, documents, workOrder);
			// The task may be null, and it is passed to the assignment mapper as it is. A null
			// assignment leaves WorkAssignments as an empty list; otherwise the list holds exactly
			// one assignment.
			var workAssignment = _workAssignmentMapper.Map(workDescription);
			return new Job
			{
				Id = jdId,
				StringGuid = jdId.ToString(),
				Active = true,
				Instructions = _jobNoteMapper.Map(workOrder.Notes),
				JobStatus = FindAndMapJobStatus(workOrder.StatusUpdates),
				WorkDescription = (workDescription != null) ? workDescription.Id.ToString() : null,
				LastModified = DateTime.Today,
				Name = workOrder.Description,
				PlannedDate = plannedDate,
				PlannedDateSpecified = plannedDate.HasValue,
				Sequence = workOrder.Id.FindRallaRiaLongId(),
				WorkDefinitions = _workDefinitionMapper.Map(catalog, workOrder, fields),
				WorkAssignments =
					(workAssignment == null) ? new List<WorkAssignment>() : new List<WorkAssignment> { workAssignment },
			};
		}

		private Task WorkDescription(Catalog catalog, Documents documents, WorkOrder workOrder)
		{
			return _jobTaskMapper.Map(catalog, documents, workOrder);
		}

		private JobStatus FindAndMapJobStatus(List<StatusUpdate> statusUpdates)
		{
			// Only the first status update counts. A null or empty list, or a null first entry,
			// gives NotSet without calling the status mapper.
			if (statusUpdates == null || !statusUpdates.Any() || statusUpdates.FirstOrDefault() == null)
			{
				return JobStatus.NotSet;
			}

			return _jobStatusMapper.Map(statusUpdates.First().Status);
		}
	}
}
