using System;
using RallaRia.CommonDataFramework.Plugins.RCD.SpatialTools.Common;
using RallaRia.Representation.RepresentationSystem;

namespace RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Spatial
{
    /// <summary>
    /// A reference elevation for a field.
    /// </summary>
    public interface IBenchmarkElevation : INamedEntity<Guid>
    {
        /// <summary>
        /// The point where the benchmark was established.
        /// </summary>
        IPoint ControlPoint { get; set; }

        /// <summary>
        /// The elevation of the control point.
        /// </summary>
        VariableNumber Elevation { get; set; }

        /// <summary>
        /// The date that the benchmark was established.
        /// </summary>
        DateTime RecordedDate { get; set; }

    }
}
