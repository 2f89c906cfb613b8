/*
 * Contract producing an ISpatialShapeLayer from a list of Geometry, combined with a FlagType, a
 * VariableNumber width and an IFlagSessionLayer.
 */
using System.Collections.Generic;
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Spatial;
using RallaRia.CommonDataFramework.Plugins.RCD.SpatialTools.Interfaces;
using RallaRia.Representation.RepresentationSystem;

namespace RallaRia.CommonDataFramework.Plugins.RCDMapper.ExportMappers.Setup
{
    public interface IShapeLayerMapper
    {
        ISpatialShapeLayer Map(List<Geometry> geometyCollection, FlagType flagType,
            VariableNumber width, IFlagSessionLayer eicFlagSession);
    }
}
