/*
 * Holds one settable ISpatialValue; no name, type or row data is kept here.
 */
using RallaRia.CommonDataFramework.Plugins.RCD.SpatialTools.Interfaces;

namespace RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Spatial
{
    public interface ISpatialColumn
    {
        ISpatialValue Value { get; set; }
    }
}
