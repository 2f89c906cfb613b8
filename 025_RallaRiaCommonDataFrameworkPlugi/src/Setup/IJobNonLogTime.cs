/*
 * Records a non-log time amount typed as preparation or travel, with session and node IDs and
 * start and end dates, all read-only.
 */
using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Enums;
using RallaRia.Representation.RepresentationSystem;
using System;

namespace RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Setup
{
    public interface IJobNonLogTime
    {
        VariableNumber NonLogTime { get; }

        TimeRecordType TimeRecordType { get; }
        Guid SessionID { get; }
        Guid NodeID { get; }
        DateTime StartDate { get; }
        DateTime EndDate { get; }
    }
}
