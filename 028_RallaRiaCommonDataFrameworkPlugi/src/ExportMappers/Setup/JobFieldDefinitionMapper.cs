/*
 * Converts work definitions into job field definitions. Each definition must point at a field, and
 * that field is looked up in the target setup by its id. Map removes null entries and entries with
 * no field reference before CreateJobFieldDefinition runs, so the Guid.Parse there only ever sees
 * a non-empty string.
 */
using System.Collections.Generic;
using System.Linq;
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Setup;
using RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.Factories;
using RallaRia.Representation.RepresentationSystem;
using RallaRia.CommonDataFramework.Plugins.RCDMapper.Converters;

namespace RallaRia.CommonDataFramework.Plugins.RCDMapper.ExportMappers.Setup
{
    public class JobFieldDefinitionMapper : IJobFieldDefinitionMapper
    {
        private readonly IRcdModelFactory _factory;

        public JobFieldDefinitionMapper(IRcdModelFactory factory)
        {
            _factory = factory;
        }

        public IList<IJobFieldDefinition> Map(IList<WorkDefinition> fieldDefinitions, ISetup setup)
        {
            // A null input returns null, not an empty list; JobMapper.GetFieldDefinitions turns
            // that null into an empty list.
            if (fieldDefinitions == null)
            {
                return null;
            }

            return
                fieldDefinitions.Where(x => x != null && !string.IsNullOrEmpty(x.WorkLocation?.FieldRef))
                    .Select(x => CreateJobFieldDefinition(x, setup))
                    .ToList();
        }

        private IJobFieldDefinition CreateJobFieldDefinition(WorkDefinition cdfFieldDefinition, ISetup setup)
        {
            // The area is always created as 0 under the spatial field area domain; nothing here
            // computes it from the field.
            var rvFieldArea = new VariableNumber(RepresentationInstanceList.vrSpatialFieldArea.DomainId, "ac", 0d);
            // A FieldRef that is not empty but is not a GUID makes Guid.Parse throw; when called
            // through JobMapper.CreateJob, that is rethrown as an EntityMappingException.
            var cdfField = setup.FindField(System.Guid.Parse(cdfFieldDefinition.WorkLocation.FieldRef));
            var jobFieldDefinition = _factory.CreateJobFieldDefinition(cdfField, cdfFieldDefinition.Sequence, rvFieldArea);
            jobFieldDefinition.JobStatus = JobStatusConverter.Convert(cdfFieldDefinition.Status);

            return jobFieldDefinition;
        }
    }
}
