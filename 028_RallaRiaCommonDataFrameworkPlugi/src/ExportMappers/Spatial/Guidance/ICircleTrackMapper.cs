/*
 * Contract mapping a list of CircleTrack objects into a list of ICircleTrack results, taking no
 * other input.
 */
using System.Collections.Generic;
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Spatial;

namespace RallaRia.CommonDataFramework.Plugins.RCDMapper.ExportMappers.Spatial.Guidance
{
    public interface ICircleTrackMapper
    {
        IList<ICircleTrack> Map(IList<CircleTrack> cdfCircleTracks);
    }
}
