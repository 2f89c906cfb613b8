/*
 * Describes one task region of a log: its ID, crop season, local and UTC timestamps, log interval
 * and time column name, comment and growth stage, the machine, operator and machine-implement
 * connections, a spatial shape layer, and lists of implements, operations and task measurements.
 */
using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Setup;
using RallaRia.Representation.RepresentationSystem;
using RallaRia.Representation.UnitSystem;
using System;
using System.Collections.Generic;

namespace RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Log
{
    public interface ILogTaskRegion
    {
        Guid ID { get; }
        Int32 CropSeason { get; }

        DateTime LocalTimeStamp { get; }
        DateTime UtcTimeStamp { get; }
        BaseNumber LogInterval { get; }
        String TimeColumnName { get; }

        String Comment { get; }
        String GrowthStage { get; }

        IMachine Machine { get; }
        IOperator Operator { get; }
        IMachineImplementConfiguration MachineImplementConfiguration { get; }
        ILogTaskRegionSpatialShapeLayer SpatialLayer { get; }

        IList<IImplement> Implements { get; }
        IList<ILogOperation> LogOperations { get; }
        IList<ITaskMeasurement> TaskMeasurements { get; }
    }
}
