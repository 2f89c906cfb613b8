/*
 * Describes a job with notes, a sequence number, status, planned date, its task, and per-field
 * definitions and notes.
 */
using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Enums;
using System;
using System.Collections.Generic;

namespace RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Setup
{
    public interface IJob : INamedEntity<Guid>
    {
        string Notes { get; set; }

        int Sequence { get; set; }

        /// <summary>
        /// Status here is job-wide; each IJobFieldDefinition also carries its own JobStatus.
        /// </summary>
        JobStatus Status { get; set; }

        DateTime PlannedDate { get; set; }

        IJobTask Task { get; set; }

        IList<IJobFieldDefinition> FieldDefinitions { get; set; }

        IList<IJobNote> JobNotes { get; set; }
    }
}
