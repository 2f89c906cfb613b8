/*
 * Pairs a string data plane ID with its spatial value; IPrescriptionData builds on this.
 */
using RallaRia.CommonDataFramework.Plugins.RCD.SpatialTools.Interfaces;
using RallaRia.Representation.RepresentationSystem;

namespace RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Spatial
{
    public interface ISpatialDataPlane
    {
       string DataPlaneID { get; set; }
       ISpatialValue SpatialValue { get; set; }
    }
}
