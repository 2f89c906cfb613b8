using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Spatial;
using RallaRia.Representation.Extensions;
using RallaRia.Representation.RepresentationSystem;
using RallaRia.Representation.UnitSystem;

namespace RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Log
{
    /// <summary>
    /// RCD Equipment-Element.
    /// </summary>
    public interface IEquipmentElement
    {
        /// <summary>
        /// Flags whether or not the Column is a VariableRepresentationColumn.
        /// </summary>
        bool IsVRColumn { get; }
        /// <summary>
        /// Flags whether or not the Column is a DefinedTypeColumn.
        /// </summary>
        bool IsDTColumn { get; }

        /// <summary>
        /// The Variable Representation Column.
        /// </summary>
        VariableRepresentationColumn VRColumn { get; }
        /// <summary>
        /// The Defined Type Column.
        /// </summary>
        DefinedTypeColumn DTColumn { get; }

        /// <summary>
        /// The Spatial Variable Representation Column.
        /// </summary>
        VariableRepresentationSpatialColumn VRSpatialColumn { get; }
        /// <summary>
        /// The Spatial Defined Type Column.
        /// </summary>
        DefinedTypeSpatialColumn DTSpatialColumn { get; }
        /// <summary>
        /// The Spatial Column.
        /// </summary>
        ISpatialColumn SpatialColumn { get; }

        /// <summary>
        /// Latency of this element's readings, as a variable number with its own unit.
        /// </summary>
        VariableNumber Latency { get; }

        /// <summary>
        /// Representation describing this element's values; the full name avoids a clash with the
        /// Representation namespace.
        /// </summary>
        RallaRia.Representation.RepresentationSystem.Representation Representation { get; }
    }
}
