/*
 * Describes ditch geometry: a shape layer whose elevation and signal type are each exposed both as
 * a column definition and as a spatial value, plus the Guids of its ditch track and data set.
 */
using System;
using RallaRia.CommonDataFramework.Plugins.RCD.SpatialTools.Interfaces;
using RallaRia.Representation.RepresentationSystem;

namespace RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Spatial
{
    public interface IDitchData : ISpatialItem
    {
        ISpatialShapeLayer ShapeLayer { get; set; }
        VariableRepresentationColumn ElevationColumn { get; set; }
        ISpatialValueRepresentationNumber ElevationSpatialValue { get; set; }
        DefinedTypeColumn SignalTypeColumn { get; set; }
        ISpatialValueDefinedType SignalTypeSpatialValue { get; set; }
        Guid DitchTrackID { get; set; }
        Guid DitchTrackDataSetID { get; set; }
    }
}
