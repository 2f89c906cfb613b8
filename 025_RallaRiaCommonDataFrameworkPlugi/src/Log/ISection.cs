/*
 * Describes a section as a local entity and equipment reference point with a width, a recording
 * state and a recording-state element, and the list of meters that refer back to it.
 */
using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Enums;
using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Setup;
using RallaRia.Representation.Extensions;
using RallaRia.Representation.RepresentationSystem;
using System.Collections.Generic;

namespace RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Log
{
    /// <summary>
    /// RCD Section.
    /// </summary>
    public interface ISection : ILocalEntity, IEquipmentReferencePoint, IReferencePoint
    {
        IEquipmentElement RecordingStateElement { get; }
        RecordingState RecordingState { get; }

        VariableNumber Width { get; }

        /// <summary>
        /// Meters referring to this Section.
        /// </summary>
        IList<IMeter> ReferringMeters { get; }
    }
}
