/*
 * Contract combining lists of ABLine, CircleTrack and CurvedTrackedLine objects into one
 * IGlobalStream in a single call.
 */
using System.Collections.Generic;
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Spatial;

namespace RallaRia.CommonDataFramework.Plugins.RCDMapper.ExportMappers.Spatial
{
    public interface IGlobalStreamMapper
    {
        IGlobalStream Map(IList<ABLine> abLines, IList<CircleTrack> circleTracks,
            IList<CurvedTrackedLine> curvedTrackedLines);
    }
}
