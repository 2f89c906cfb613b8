/*
 * Extends a spatial data plane with a settable map from Guid keys to single-byte alias values.
 */
using RallaRia.CommonDataFramework.Plugins.RCD.SpatialTools.Interfaces;
using System;
using System.Collections.Generic;

namespace RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Spatial
{

    public interface IVarietyData : ISpatialDataPlane
    {
        IDictionary<Guid, byte> ProductAliasMap { get; set; }
    }

}
