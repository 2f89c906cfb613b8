using System;
using System.Threading.Tasks;

namespace RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Enums
{
    /// <summary>
    /// Task Measurement Type
    /// </summary>
    public enum TaskMeasurementType
    {
        /// <summary>
        /// Observation Type
        /// </summary>
        Observation,
        /// <summary>
        /// Weather Type
        /// </summary>
        Weather,
        /// <summary>
        /// MachineInfo Type
        /// </summary>
        MachineInfo
    }
}
