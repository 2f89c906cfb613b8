/*
 * Tags a meter as an observation, weather or machine-info measurement.
 */
using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Enums;
using System;

namespace RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Log
{
    public interface ITaskMeasurement
    {
        IMeter Meter { get; }

        TaskMeasurementType Type { get; }
    }
}
