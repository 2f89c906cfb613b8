/*
 * Contract with a void Map over a Boundary and an IBoundary, so its results arrive only by side
 * effect.
 */
using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Spatial;

namespace RallaRia.CommonDataFramework.Plugins.RCDMapper.ExportMappers.Spatial.Boundary
{
    public interface IHeadlandGroupMapper
    {
        void Map(ObjectModel.Setup.Boundary cdfBoundary, IBoundary eicBoundary);
    }
}
