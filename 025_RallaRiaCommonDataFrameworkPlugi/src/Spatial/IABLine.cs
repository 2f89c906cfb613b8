using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Enums;
using RallaRia.Representation.RepresentationSystem;
using System;

namespace RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Spatial
{
	/// <summary>
	/// Defines a sequence of parallel curves based on operator differential global positioning system (DGPS) data (such as Immediate Mode data).
	/// The first instance in a sequence of coordinates represents the coordinates of the start position.
	/// </summary>
	public interface IABLine : INamedStateEntity<Guid>
    {
        /// <summary>
        /// The start point; the sequence of coordinates begins here.
        /// </summary>
        IAPoint APoint { get; set; }
        IBPoint BPoint { get; set; }
        DefinedTypeValue SaveMethod { get; set; }
        VariableNumber Heading { get; set; }
        VariableNumber EastShiftComponent { get; set; }
        VariableNumber NorthShiftComponent { get; set; }
        ITramLineAttribute TramLineAttribute { get; set; }
        /// <summary>
        /// When set, the line is described by a projection from a reference point rather than by
        /// stored points.
        /// </summary>
        IABLineSpatialProjection SpatialProjection { get; set; }
	}
}
