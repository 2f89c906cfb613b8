/*
 * Describes a named guidance curve with spatial geometry: two endpoints, a segment count and a
 * shape layer, plus heading, east and north shift components and tram line settings.
 */
using System;
using RallaRia.CommonDataFramework.Plugins.RCD.SpatialTools.Interfaces;
using RallaRia.Representation.RepresentationSystem;

namespace RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Spatial
{
    /// <summary>
    /// Superclass holding ABLines and CurvedTrackLines as there is a lot of overlap
    /// </summary>
    public interface IABCurve
        : INamedEntity<Guid>
        , ISpatialItem
    {
        /// <summary>
        /// Unlike IABLine, the endpoints here are plain ISpatialPoint values rather than dedicated
        /// A and B point types.
        /// </summary>
        ISpatialPoint APoint { get; set; }
        ISpatialPoint BPoint { get; set; }
        long NumberOfSegments { get; set; }
        ISpatialShapeLayer ShapeLayer { get; set; }
        ISpatialValueDouble Slope { get; set; }
        VariableNumber Heading { get; set; }
        VariableNumber EastShiftComponent { get; set; }
        VariableNumber NorthShiftComponent { get; set; }
        ITramLineAttribute TramLineAttribute { get; set; }
    }
}
