/*
 * Pairs a depression shape layer with an integer class value and the name of the column holding
 * it.
 */
using RallaRia.CommonDataFramework.Plugins.RCD.SpatialTools.Interfaces;

namespace RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Spatial
{
    public interface IDepressionMap : ISpatialItem
    {
        ISpatialShapeLayer ShapeLayer { get; set; }
        ISpatialValueInt32 DepressionClass { get; set; }
        string DepressionClassColumnName { get; set; }
    }
}
