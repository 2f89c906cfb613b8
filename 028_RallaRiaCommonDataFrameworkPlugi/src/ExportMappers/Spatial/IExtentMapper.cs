/*
 * Contract building a DefSpatialExtent from an MBR together with a uom passed as a string.
 */
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using RallaRia.CommonDataFramework.Plugins.RCD.SpatialTools;

namespace RallaRia.CommonDataFramework.Plugins.RCDMapper.ExportMappers.Spatial
{
    public interface IExtentMapper
    {
        DefSpatialExtent Map(MBR mbr, string uom);
    }
}
