/*
 * Ties a job to one field with notes, a per-field status and sequence, a planned area and a
 * prescription layer reference.
 */
using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Enums;
using RallaRia.Representation.RepresentationSystem;

namespace RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Setup
{
    public interface IJobFieldDefinition
    {
        string Notes { get; set; }

        IField Field { get; set; }

        JobStatus JobStatus { get; set; }

        int FieldSequence { get; set; }

        VariableNumber PlannedFieldArea { get; set; }

        IJobPrescriptionLayerReference PrescriptionLayerReference { get; set; }
    }
}
