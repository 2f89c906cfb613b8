/*
 * Records one flag session: the named flag and its type, a session Guid, a shape layer, and a
 * numeric width value paired with the string WidthDataPlaneID.
 */
using System;
using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Enums;
using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Setup;
using RallaRia.CommonDataFramework.Plugins.RCD.SpatialTools.Interfaces;

namespace RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Spatial
{
    public interface IFlagSessionLayer : ISpatialItem
    {
        IFlag NamedFlag { get; set; }
        Guid Session { get; set; }
        FlagType FlagType { get; set; }
        string WidthDataPlaneID { get; set; }
        ISpatialValueNumber Width { get; set; }
        ISpatialShapeLayer ShapeLayer { get; set; }
    }
}
