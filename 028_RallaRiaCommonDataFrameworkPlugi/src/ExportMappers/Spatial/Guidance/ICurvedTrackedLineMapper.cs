/*
 * Contract turning a list of CurvedTrackedLine objects into a list of ICurvedTrackLine results,
 * with no setup context passed.
 */
using System.Collections.Generic;
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Spatial;

namespace RallaRia.CommonDataFramework.Plugins.RCDMapper.ExportMappers.Spatial.Guidance
{
    public interface ICurvedTrackedLineMapper
    {
        IList<ICurvedTrackLine> Map(IList<CurvedTrackedLine> cdfCurvedTrackedLines);
    }
}
