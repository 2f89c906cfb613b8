/*
 * Turns imported job notes into JobInstruction objects. Shared entity fields are copied through
 * EntityMapper, then the content, operator and last-modified time are set. Operators are mapped by
 * an IOperatorMapper, which is OperatorMapper by default.
 */
using System.Collections.Generic;
using System.Linq;
using RallaRia.CommonDataFramework.ObjectModel.Licensing;
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Setup;

namespace RallaRia.CommonDataFramework.Plugins.RCDMapper.ImportMappers.Setup
{
    public class JobInstructionMapper : IJobInstructionMapper
    {
        private readonly IOperatorMapper _operatorMapper;
        private readonly EntityMapper _entityMapper;

        public JobInstructionMapper()
            : this(new OperatorMapper())
        {
        }

        public JobInstructionMapper(IOperatorMapper operatorMapper)
        {
            _operatorMapper = operatorMapper;
            _entityMapper = new EntityMapper();
        }

        public List<JobInstruction> Map(IList<IJobNote> jobNotes, ISetupModel setupModel)
        {
            // An empty list, never null, comes back both when there are no notes and when the
            // license lacks the JobInstructions feature. Callers cannot tell these two cases
            // apart.
            if (jobNotes == null || !LicenseManager.Instance.IsFeatureSupported(LicenseFeature.JobInstructions))
            {
                return new List<JobInstruction>();
            }
            return jobNotes.Select(n => MapInstruction(n, setupModel)).ToList();
        }

        private JobInstruction MapInstruction(IJobNote eicJobNote, ISetupModel setupModel)
        {
            // Entity fields are copied first, so the assignments that follow overwrite anything
            // EntityMapper set for those same properties.
            JobInstruction jdJobInstruction = _entityMapper.Map<IJobNote, JobInstruction>(eicJobNote);
            jdJobInstruction.Content = eicJobNote.Content;
            jdJobInstruction.Operator = _operatorMapper.Map(eicJobNote.Operator, setupModel);
            jdJobInstruction.TimeStamp = eicJobNote.LastModified;
            return jdJobInstruction;
        }
    }
}
