/*
 * Converts a job's instructions into job notes, but only when the JobNotes license feature is
 * available. Each note gets a new random id and the instruction's content, is passed through the
 * entity mapper, and has its operator mapped against the setup.
 */
using System.Collections.Generic;
using System.Linq;
using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Setup;
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.Factories;
using System;
using RallaRia.CommonDataFramework.ObjectModel.Licensing;

namespace RallaRia.CommonDataFramework.Plugins.RCDMapper.ExportMappers.Setup
{
    public class JobNoteMapper : IJobNoteMapper
    {
        private readonly IRcdModelFactory _factory;
        private readonly IOperatorMapper _operatorMapper;
        private readonly IEntityMapper _entityMapper;

        public JobNoteMapper(IRcdModelFactory factory)
            : this(
                factory,
                new OperatorMapper(factory),
                new EntityMapper())
        {
        }

        public JobNoteMapper(
            IRcdModelFactory factory,
            IOperatorMapper operatorMapper,
            IEntityMapper entityMapper)
        {
            _factory = factory;
            _operatorMapper = operatorMapper;
            _entityMapper = entityMapper;
        }

        public IList<IJobNote> Map(IList<JobInstruction> jobInstructions, ISetup setup)
        {
            if (jobInstructions == null)
            {
                // This runs before the license check, so a null instruction list never throws,
                // while an empty non-null list still does when the feature is unsupported.
                return new List<IJobNote>();
            }

            if (!LicenseManager.Instance.IsFeatureSupported(LicenseFeature.JobNotes))
            {
                // Throwing here inside JobMapper.CreateJob makes the whole job fail as an
                // EntityMappingException.
                throw new LicenseRequiredException(LicenseFeature.JobNotes);
            }

            return jobInstructions.Select(j => CreateJobNote(j, setup)).ToList();
        }

        private IJobNote CreateJobNote(JobInstruction jobInstruction, ISetup setup)
        {
            // The id comes from Guid.NewGuid, so the same instruction gets a different note id on
            // every export.
            var jobNote = _factory.CreateJobNote(Guid.NewGuid(), jobInstruction.Content);
            jobNote.Content = jobInstruction.Content;
            _entityMapper.Map(jobInstruction, jobNote);

            // The operator is mapped after the entity mapper runs, so this assignment is the final
            // value.
            jobNote.Operator = _operatorMapper.Map(jobInstruction.Operator, setup);
            return jobNote;
        }
    }
}
