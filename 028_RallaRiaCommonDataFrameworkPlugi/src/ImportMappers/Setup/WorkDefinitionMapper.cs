/*
 * Maps job field definitions to work definitions one for one and in order, converting each job
 * status and referencing the field by its ID.
 */
using RallaRia.CommonDataFramework.ObjectModel;
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Setup;
using RallaRia.CommonDataFramework.Plugins.RCDMapper.Converters;
using System.Collections.Generic;
using System.Linq;

namespace RallaRia.CommonDataFramework.Plugins.RCDMapper.ImportMappers.Setup
{
    public class WorkDefinitionMapper : IWorkDefinitionMapper
    {
        public List<WorkDefinition> Map(IList<IJobFieldDefinition> eicJobFieldDefinitions)
        {
            // Null input returns an empty list rather than null, and an empty input also gives an
            // empty list.
            if (eicJobFieldDefinitions == null)
            {
                return new List<WorkDefinition>();
            }

            return eicJobFieldDefinitions
                .Select(f => MapWorkDefinition(f))
                .ToList();
        }

        private WorkDefinition MapWorkDefinition(IJobFieldDefinition jobFieldDefinition)
        {
            var workDefinition = new WorkDefinition
            {
                Sequence = jobFieldDefinition.FieldSequence,
                Status = JobStatusConverter.Convert(jobFieldDefinition.JobStatus),
                WorkLocation = (jobFieldDefinition.Field != null) ? new WorkLocation { FieldRef = jobFieldDefinition.Field?.ID.ToString()} : null
            };

            return workDefinition;
        }
    }
}
