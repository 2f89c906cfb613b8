/*
 * Maps imported jobs to framework Job objects when the license supports the Jobs feature. Each job
 * gets its entity fields from EntityMapper, then its planned date, its status through
 * JobStatusConverter, its sequence, its instructions, its work definitions and at most one work
 * assignment taken from the job's task. Instruction, work-definition and work-assignment mapping
 * go to injected mappers, and the parameterless constructor supplies concrete defaults. The
 * license instance is captured once, at construction.
 */
using System.Collections.Generic;
using System.Linq;
using RallaRia.CommonDataFramework.ObjectModel.Licensing;
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Setup;
using RallaRia.CommonDataFramework.Plugins.RCDMapper.Converters;

namespace RallaRia.CommonDataFramework.Plugins.RCDMapper.ImportMappers.Setup
{
    public class JobMapper : IJobMapper
    {
        private readonly IJobInstructionMapper _jobInstructionMapper;
        private readonly IWorkDefinitionMapper _workDefinitionMapper;
        private readonly IWorkAssignmentMapper _workAssignmentMapper;
        private readonly LicenseManager _licenseManager;
        private readonly EntityMapper _entityMapper;

        public JobMapper()
            : this(new JobInstructionMapper(), new WorkDefinitionMapper(), new WorkAssignmentMapper())
        {
        }

        public JobMapper(IJobInstructionMapper jobInstructionMapper, IWorkDefinitionMapper workDefinitionMapper, IWorkAssignmentMapper workAssignmentMapper)
        {
            _jobInstructionMapper = jobInstructionMapper;
            _workDefinitionMapper = workDefinitionMapper;
            _workAssignmentMapper = workAssignmentMapper;
            _licenseManager = LicenseManager.Instance;
            _entityMapper = new EntityMapper();
        }

        public List<Job> Map(IList<IJob> jobs, ISetupModel setupModel)
        {
            // The license check runs before the null check. Without the Jobs feature the result is
            // null, even for a null input. A licensed null input gives an empty list.
            if (!_licenseManager.IsFeatureSupported(LicenseFeature.Jobs))
            {
                return null;
            }
            if (jobs == null)
            {
                return new List<Job>();
            }
            return jobs.Select(job => Map(job, setupModel)).ToList();
        }

        private Job Map(IJob job, ISetupModel setupModel)
        {
            // The task maps to a WorkAssignment. A null result leaves WorkAssignments empty rather
            // than holding a null entry.
            WorkAssignment eicWorkAssignment = _workAssignmentMapper.Map(job.Task);
            Job jdSetupJob = _entityMapper.Map<Job>(job);
            jdSetupJob.PlannedDate = job.PlannedDate;
            // Marked as specified on every job, whatever PlannedDate holds.
            jdSetupJob.PlannedDateSpecified = true;
            jdSetupJob.JobStatus = JobStatusConverter.Convert(job.Status);
            jdSetupJob.Sequence = job.Sequence;
            jdSetupJob.Instructions = MapInstructions(job.JobNotes, setupModel);
            jdSetupJob.WorkDefinitions = MapWorkDefinitions(job.FieldDefinitions);
            jdSetupJob.WorkAssignments = eicWorkAssignment == null ? new List<WorkAssignment>() : new List<WorkAssignment> { eicWorkAssignment };
            // Null when the job has no task; otherwise the task ID as text.
            jdSetupJob.WorkDescription = job.Task?.ID.ToString();
            return jdSetupJob;
        }

        /// <summary>
        /// Replaces a null from the instruction mapper with an empty list, so Instructions is never
        /// null. JobInstructionMapper itself already returns an empty list when the feature is
        /// unlicensed.
        /// </summary>
        private List<JobInstruction> MapInstructions(IList<IJobNote> jobNotes, ISetupModel setupModel)
        {
            var result = _jobInstructionMapper.Map(jobNotes, setupModel);
            if (result == null)
            {
                return new List<JobInstruction>();
            }
            return result;
        }


        /// <summary>
        /// Gives the same null-to-empty guarantee for WorkDefinitions.
        /// </summary>
        private List<WorkDefinition> MapWorkDefinitions(IList<IJobFieldDefinition> jobFieldDefinitions)
        {
            var result = _workDefinitionMapper.Map(jobFieldDefinitions);
            if (result == null)
            {
                return new List<WorkDefinition>();
            }
            return result;
        }
    }
}
