/*
 * Converts a list of setup jobs into exported Job objects, dropping null entries and turning a
 * null list into an empty one. Each job starts from the shared named-entity mapping, then gets its
 * status, planned date, sequence, work assignments, work definitions and planned field area from
 * the injected sub-mappers, while the remaining fields are copied directly. The parameterless
 * constructor wires in the default mapper implementations.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.SetupModel;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.Export.SetupModelMappers
{
    public class JobMapper : IJobMapper
    {
        private readonly IJobStatusMapper _jobStatusMapper;
        private readonly IUniqueNamedEntityMapper _uniqueNamedEntityMapper;
        private readonly IVariableNumberRepresentationMapper _variableNumberRepresentationMapper;
        private readonly IWorkAssignmentMapper _workAssignmentMapper;
        private readonly IWorkDefinitionMapper _workDefinitionMapper;

        public JobMapper() : this(
              new JobStatusMapper(),
              new UniqueNamedEntityMapper(),
              new VariableNumberRepresentationMapper(),
              new WorkAssignmentMapper(),
              new WorkDefinitionMapper()
              )
        {
        }

        public JobMapper(IJobStatusMapper jobStatusMapper,
                    IUniqueNamedEntityMapper uniqueNamedEntityMapper,
                    IVariableNumberRepresentationMapper variableNumberRepresentationMapper,
                    IWorkAssignmentMapper workAssignmentMapper,
                    IWorkDefinitionMapper workDefinitionMapper)
        {
            _jobStatusMapper = jobStatusMapper;
            _uniqueNamedEntityMapper = uniqueNamedEntityMapper;
            _variableNumberRepresentationMapper = variableNumberRepresentationMapper;
            _workAssignmentMapper = workAssignmentMapper;
            _workDefinitionMapper = workDefinitionMapper;
        }

        public List<Job> Map(List<ObjectModel.Setup.Job> comJobs)
        {
            // A null input list gives an empty list, never null. Null entries are filtered before
            // mapping, but a job whose base mapping returns null still appears in the result as a
            // null element.
            return comJobs?.Where(x => x != null).Select(Map).ToList() ?? new List<Job>();
        }

        private Job Map(ObjectModel.Setup.Job comJob)
        {
            var job = _uniqueNamedEntityMapper.Map<Job>(comJob);
            // The base mapper's null result short-circuits the job, so none of the fields below
            // are set.
            if (job == null)
            {
                return null;
            }
            if (comJob.Instructions != null)
            {
                // Instructions are only overwritten when at least one entry has text; otherwise
                // whatever the base mapping left stays. Contents "Spray", null, "Check" are joined
                // as "Spray; Check".
                if (comJob.Instructions.Any(x => !string.IsNullOrEmpty(x.Content)))
                {
                    job.Instructions = string.Join("; ", comJob.Instructions.Select(x => x.Content).Where(x => x != null));
                }
            }
            // The status mapper throws on an unknown status, which aborts the whole list mapping.
            job.JobStatus = _jobStatusMapper.Map(comJob.JobStatus);
            // Always marked as specified, so the status is emitted even when it is the default
            // enum value.
            job.JobStatusSpecified = true;
            // A missing date becomes 0001-01-01 (DateTime.MinValue). Whether the date counts as
            // present is carried separately by PlannedDateSpecified.
            job.PlannedDate = (comJob.PlannedDate ?? new DateTime(1, 1, 1));
            job.PlannedDateSpecified = comJob.PlannedDateSpecified;
            job.Sequence = comJob.Sequence;
            job.WorkAssignment = _workAssignmentMapper.Map(comJob.WorkAssignments);
            job.WorkDefinition = _workDefinitionMapper.Map(comJob.WorkDefinitions);
            job.WorkDescription = comJob.WorkDescription;
            job._PlannedFieldArea = _variableNumberRepresentationMapper.Map(comJob.PlannedFieldArea);
            job.Client = comJob.Client;
            return job;
        }
    }
}
