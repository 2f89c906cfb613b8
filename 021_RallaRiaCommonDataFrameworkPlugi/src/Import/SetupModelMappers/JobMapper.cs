/*
 * Builds object-model Job entries from card-model jobs and registers them in the target setup
 * model. Each job is first looked up by its parsed GUID, and a job already present is returned as
 * it is. Otherwise MapAndAddJob builds a new Job from the named-entity, status, work assignment,
 * work definition and variable-number mappers, then appends it to Jobs. The list form skips null
 * jobs and jobs with an empty StringGuid, and it never returns null.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using JobInstruction = RallaRia.CommonDataFramework.ObjectModel.Setup.JobInstruction;
using SetupModel = RallaRia.CommonDataFramework.ObjectModel.Setup.SetupModel;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.Import.SetupModelMappers
{
    public class JobMapper : IJobMapper
    {
        private readonly IUniqueNamedEntityMapper _uniqueNamedEntityMapper;
        private readonly IVariableNumberRepresentationMapper _variableNumberRepresentationMapper;
        private readonly IJobStatusMapper _jobStatusMapper;
        private readonly IWorkAssignmentMapper _workAssignmentMapper;
        private readonly IWorkDefinitionMapper _workDefinitionMapper;
        private readonly IClientMapper _clientMapper;

        /// <summary>
        /// The default constructor creates one of each concrete mapper. The six-argument
        /// constructor accepts replacements in the same order.
        /// </summary>
        public JobMapper() : this(new UniqueNamedEntityMapper(), new VariableNumberRepresentationMapper(), new JobStatusMapper(), new WorkAssignmentMapper(), new WorkDefinitionMapper(), new ClientMapper()) { }

        public JobMapper(IUniqueNamedEntityMapper uniqueNamedEntityMapper, IVariableNumberRepresentationMapper variableNumberRepresentationMapper, IJobStatusMapper jobStatusMapper, IWorkAssignmentMapper workAssignmentMapper, IWorkDefinitionMapper workDefinitionMapper, IClientMapper clientMapper)
        {
            _uniqueNamedEntityMapper = uniqueNamedEntityMapper;
            _variableNumberRepresentationMapper = variableNumberRepresentationMapper;
            _jobStatusMapper = jobStatusMapper;
            _workAssignmentMapper = workAssignmentMapper;
            _workDefinitionMapper = workDefinitionMapper;
            _clientMapper = clientMapper;
        }

        public List<Job> Map(List<CardModel.SetupModel.Job> jobs, CardModel.SetupModel.SetupModel gen4SetupModel, SetupModel comSetupModel)
        {
            // Filtering on an empty StringGuid here mirrors the guard in the single-item Map, so
            // that guard never turns an item into a null entry.
            var result = jobs?.Where(x => !string.IsNullOrEmpty(x?.StringGuid)).Select(j => Map(j, gen4SetupModel, comSetupModel)).ToList();
            if (result == null)
            {
                result = new List<Job>();
            }
            return result;
        }

        public Job Map(CardModel.SetupModel.Job job, CardModel.SetupModel.SetupModel gen4SetupModel, SetupModel comSetupModel)
        {
            if (string.IsNullOrEmpty(job?.StringGuid))
            {
                return null;
            }

            // Guid.Parse throws FormatException for a non-empty StringGuid that is not a GUID, and
            // that exception aborts the whole list mapping.
            return comSetupModel.FindJob(Guid.Parse(job.StringGuid)) ?? MapAndAddJob(job, gen4SetupModel, comSetupModel);
        }

        private Job MapAndAddJob(CardModel.SetupModel.Job gen4Job, CardModel.SetupModel.SetupModel gen4SetupModel, SetupModel comSetupModel)
        {
            // The base mapper creates the Job with its named-entity fields, and the lines below
            // fill in the rest. PlannedDateSpecified is copied alongside PlannedDate so the pair
            // stays consistent with the source.
            Job comJob = _uniqueNamedEntityMapper.Map<Job>(gen4Job);
            comJob.JobStatus = _jobStatusMapper.Map(gen4Job.JobStatus);
            comJob.PlannedDate = gen4Job.PlannedDate;
            comJob.PlannedDateSpecified = gen4Job.PlannedDateSpecified;
            comJob.PlannedFieldArea = _variableNumberRepresentationMapper.Map(gen4Job._PlannedFieldArea);
            comJob.Sequence = gen4Job.Sequence;
            comJob.WorkAssignments = _workAssignmentMapper.Map(gen4Job.WorkAssignment);
            comJob.WorkDefinitions = _workDefinitionMapper.Map(gen4Job.WorkDefinition);
            comJob.WorkDescription = gen4Job.WorkDescription;
            comJob.Instructions = MapInstructions(gen4Job);
            comJob.Client = gen4Job.Client;

            // The job is added only after every field is set, and the Jobs list is created on
            // first use.
            if (comSetupModel.Jobs == null)
            {
                comSetupModel.Jobs = new List<Job>();
            }
            comSetupModel.Jobs.Add(comJob);
            return comJob;
        }

        private static List<JobInstruction> MapInstructions(CardModel.SetupModel.Job gen4Job)
        {
            // The single Instructions string becomes at most one JobInstruction. For example,
            // "Check gate" yields a one-item list with that Content, while null or an empty string
            // yields an empty list, never null.
            if (!string.IsNullOrEmpty(gen4Job.Instructions))
            {
                return new List<JobInstruction>
                {
                    new JobInstruction
                    {
                        Content = gen4Job.Instructions
                    },
                };
            }

            return new List<JobInstruction>();
        }
    }
}
