/*
 * Contract building an IBoundary from an ObjectModel.Setup.Boundary plus a field Guid.
 */
using System;
using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Spatial;

namespace RallaRia.CommonDataFramework.Plugins.RCDMapper.ExportMappers.Spatial.Boundary
{
    public interface IBoundaryMapper
    {
        IBoundary Map(ObjectModel.Setup.Boundary cdfBoundary, Guid cdfFieldGuid);
    }
}
