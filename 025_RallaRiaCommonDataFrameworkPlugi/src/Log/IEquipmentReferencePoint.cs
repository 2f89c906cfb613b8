/*
 * Extends the general reference point with a vertical offset, which connectors, sections and
 * navigation references all inherit.
 */
using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Setup;
using RallaRia.Representation.Extensions;
using RallaRia.Representation.RepresentationSystem;

namespace RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Log
{
    /// <summary>
    /// RCD Equipment-refPoint.
    /// </summary>
    public interface IEquipmentReferencePoint : IReferencePoint
    {
        VariableNumber VerticalOffset { get; }
    }
}
