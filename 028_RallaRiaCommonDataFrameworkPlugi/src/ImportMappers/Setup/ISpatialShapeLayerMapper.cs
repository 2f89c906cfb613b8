/*
 * Contract that converts a spatial shape layer into a list of Geometry objects for a given flag
 * type and source flag session layer.
 */
using System.Collections.Generic;
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Enums;
using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Spatial;
using RallaRia.CommonDataFramework.Plugins.RCD.SpatialTools.Interfaces;
using FlagType = RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Enums.FlagType;

namespace RallaRia.CommonDataFramework.Plugins.RCDMapper.ImportMappers.Setup
{
    public interface ISpatialShapeLayerMapper
    {
        /// <summary>
        /// Through the alias declared above, FlagType here is the type from the RCD enums
        /// namespace.
        /// </summary>
        List<Geometry> Map(ISpatialShapeLayer shapeLayer, FlagType flagType, IFlagSessionLayer sourceFlagSessionLayer);
    }
}
