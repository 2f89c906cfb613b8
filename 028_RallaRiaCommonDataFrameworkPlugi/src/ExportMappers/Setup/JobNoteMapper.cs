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

        /// <summary>
        /// Returns an empty list for null input; otherwise one note per instruction, in the same
        /// order.
        /// </summary>
        public IList<IJobNote> Map(IList<JobInstruction> jonJobInstructions, ISetup setup)
        {
            if (jonJobInstructions == null)
            {
                return new List<IJobNote>();
            }

            // The licence is checked only when instructions exist, so jobs without instructions
            // export without the feature.
            if (!LicenseManager.Instance.IsFeatureSupported(LicenseFeature.JobNotes))
            {
                throw new LicenseRequiredException(LicenseFeature.JobNotes);
            }

            // A null instruction inside the list throws when its content is read.
            return jonJobInstructions.Select(j => CreateJobNote(j, setup)).ToList();
        }

        private IJobNote CreateJobNote(JobInstruction jonJobInstruction, ISetup setup)
        {
            // Each note gets a fresh GUID on every export, so the same instruction has a different
            // id each time.
            var jobNote = _factory.CreateJobNote(Guid.NewGuid(), jonJobInstruction.Content);
            jobNote.Content = jonJobInstruction.Content;
            _entityMapper.Map(jonJobInstruction, jobNote);

            jobNote.Operator = _operatorMapper.Map(jonJobInstruction.Operator, setup);
            return jobNote;
        }
    }
}
