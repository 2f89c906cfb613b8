/*
 * Copies a minimum bounding rectangle's four edges into a DefSpatialExtent and attaches the unit
 * of measure looked up by its key in the shared unit system manager.
 */
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using RallaRia.CommonDataFramework.Plugins.RCD.SpatialTools;
using RallaRia.Representation.UnitSystem;

namespace RallaRia.CommonDataFramework.Plugins.RCDMapper.ExportMappers.Spatial
{
    public class ExtentMapper : IExtentMapper
    {
        public DefSpatialExtent Map(MBR mbr, string uom)
        {
            return new DefSpatialExtent()
            {
                North = mbr.North,
                South = mbr.South,
                East = mbr.East,
                West = mbr.West,
                TargetUnitOfMeasure = UnitSystemManager.Instance.UnitOfMeasures[uom]
            };
        }
    }
}
