/*
 * Contract with a void Map taking an ISetup, an ISetupModel and DisplayInfo, so its work shows
 * only through side effects.
 */
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using RallaRia.CommonDataFramework.Plugins.RCD.Models;
using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Setup;

namespace RallaRia.CommonDataFramework.Plugins.RCDMapper.ExportMappers.Spatial
{
    public interface IFieldStreamMapper
    {
        void Map(ISetup eicSetup, ISetupModel setupModel, DisplayInfo displayInfo);
    }
}
