/*
 * Maps a list of framework LookAheadTimes to a list of RCD ILookAheadTimes. Its only input is that
 * list, with no ISetup.
 */
using System.Collections.Generic;
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Setup;

namespace RallaRia.CommonDataFramework.Plugins.RCDMapper.ExportMappers.Setup
{
    public interface IImplementSwathSettingsMapper
    {
        IList<ILookAheadTimes> Map(IList<LookAheadTimes> lookAheadTimes);
    }
}
