/*
 * Maps the common model's jobs into the target setup's job list. A job already in the setup, found
 * by Id, is reused; otherwise a new one is built and appended to setup.Jobs. Building a job
 * combines a task from the task mapper, field definitions and notes from the sibling mappers, and
 * then copies sequence, status and planned date. Jobs are handled in input order and each new job
 * is appended before the next is mapped, so later jobs see earlier ones among the existing names
 * passed to the entity mapper.
 */
using System;
using RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.Factories;
using System.Collections.Generic;
using System.Linq;
using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Setup;
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using CdfSetup = RallaRia.CommonDataFramework.ObjectModel.Setup;
using RallaRia.CommonDataFramework.ObjectModel.Exceptions;
using RallaRia.CommonDataFramework.Plugins.RCDMapper.Converters;
using RallaRia.CommonDataFramework.Plugins.RCDMapper.ExportMappers.Factories;
using RallaRia.CommonDataFramework.ObjectModel.Licensing;

namespace RallaRia.CommonDataFramework.Plugins.RCDMapper.ExportMappers.Setup
{
    public class JobMapper : IJobMapper
    {
        private readonly IJobNoteMapper _jobNoteMapper;
        private readonly IJobFieldDefinitionMapper _jobFieldDefinitionMapper;
        private readonly IJobTaskMapper _jobTaskMapper;
        private readonly IRcdModelFactory _factory;
        private readonly IEntityMapper _entityMapper;

        /// <summary>
        /// Wires default collaborators that all share the one model factory; the second constructor
        /// lets callers supply their own.
        /// </summary>
        public JobMapper(IRcdModelFactory factory, IMapperFactory mapperFactory)
            : this(
                factory,
                new JobNoteMapper(factory),
                new JobFieldDefinitionMapper(factory),
                new JobTaskMapper(factory, mapperFactory),
                new EntityMapper())
        {
        }

        public JobMapper(IRcdModelFactory factory, IJobNoteMapper jobNoteMapper, IJobFieldDefinitionMapper jobFieldDefinitionMapper, IJobTaskMapper jobTaskMapper, IEntityMapper entityMapper)
        {
            _factory = factory;
            _jobNoteMapper = jobNoteMapper;
            _jobFieldDefinitionMapper = jobFieldDefinitionMapper;
            _jobTaskMapper = jobTaskMapper;
            _entityMapper = entityMapper;
        }

        public IList<IJob> Map(ISetupModel commonModelSetup, ISetup setup)
        {

            // A missing job list gives an empty result, not null.
            if (commonModelSetup.Jobs == null)
            {
                return new List<IJob>();
            }

            // Null entries map to null (see the private Map), so the result has one entry per
            // input job, in the same order.
            return commonModelSetup.Jobs.Select(x => Map(x, commonModelSetup, setup)).ToList();
        }

        private IJob Map(Job job, ISetupModel commonModelSetup, ISetup setup)
        {
            if (job == null)
            {
                return null;
            }

            // A job that FindJob returns is used as it stands and is not rebuilt or added again.
            return setup.FindJob(job.Id) ?? CreateAndAddJob(job, commonModelSetup, setup);

        }

        private IJob CreateAndAddJob(Job job, ISetupModel commonModelSetup, ISetup setup)
        {
            // Must run before CreateJob, which reads setup.Jobs to collect existing names and
            // would fail on a null list.
            if (setup.Jobs == null)
            {
                setup.Jobs = new List<IJob>();
            }

            var rcdJob = CreateJob(job, commonModelSetup, setup);

            // The job is added only after CreateJob succeeds, so a job that fails to map never
            // enters the setup.
            setup.Jobs.Add(rcdJob);

            return rcdJob;
        }

        private IJob CreateJob(Job job, ISetupModel commonModelSetup, ISetup setup)
        {
            try
            {
                // The task is mapped before this job is added, so the task mapper's existing task
                // names do not include this job.
                var jobTask = _jobTaskMapper.Map(job, commonModelSetup, setup);
                var jobFieldDefinitions = GetFieldDefinitions(job.WorkDefinitions, setup);
                // Names are taken before the new job exists, so its own name is not in the list.
                var existingObjectNames = setup.Jobs.Select(j => j.Name).ToList();

                var rcdJob = _factory.CreateJob(job.Id, job.Name.Clean(), jobTask, jobFieldDefinitions);

                _entityMapper.Map(job, rcdJob, existingObjectNames);

                rcdJob.Sequence = (int)job.Sequence;
                rcdJob.Status = JobStatusConverter.Convert(job.JobStatus);
                // A job with no planned date gets DateTime.MinValue instead of null.
                rcdJob.PlannedDate = job.PlannedDate.GetValueOrDefault(DateTime.MinValue);
                rcdJob.JobNotes = GetJobNotes(job.Instructions, setup);

                return rcdJob;
            }
            catch (Exception e)
            {
                // Any failure, including one from the nested mappers or Guid parsing, is rethrown
                // with the job's id and name and the original exception as inner exception.
                throw new EntityMappingException(job.Id.ToString(), job.Name, EntityType.Job, e.Message, e);
            }
        }

        private IList<IJobFieldDefinition> GetFieldDefinitions(IList<WorkDefinition> fieldDefinitions, ISetup setup)
        {
            var results = _jobFieldDefinitionMapper.Map(
                fieldDefinitions, setup);

            // Gives CreateJob a non-null list even when the field mapper returns null for a null
            // input.
            return results ?? new List<IJobFieldDefinition>();
        }

        private IList<IJobNote> GetJobNotes(IList<JobInstruction> jobInstructions, ISetup setup)
        {
            var results = _jobNoteMapper.Map(jobInstructions, setup);

            return results ?? new List<IJobNote>();
        }
    }
}
