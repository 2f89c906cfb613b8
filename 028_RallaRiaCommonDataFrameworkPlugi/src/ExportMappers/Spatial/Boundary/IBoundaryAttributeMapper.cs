/*
 * Contract turning a list of BoundaryFeature objects into a list of IBoundaryAttribute results,
 * without any setup context.
 */
using System.Collections.Generic;
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Spatial;

namespace RallaRia.CommonDataFramework.Plugins.RCDMapper.ExportMappers.Spatial.Boundary
{
    public interface IBoundaryAttributeMapper
    {
        IList<IBoundaryAttribute> Map(IList<BoundaryFeature> boundaryFeatures);
    }
}
