/*
 * Contract with a void Map over an ISetupModel and DisplayInfo, working only by side effect.
 */
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using RallaRia.CommonDataFramework.Plugins.RCD.Models;

namespace RallaRia.CommonDataFramework.Plugins.RCDMapper.ExportMappers.Spatial
{
    public interface IGlobalGuidanceStreamMapper
    {
        void Map(ISetupModel setupModel, DisplayInfo displayInfo);
    }
}
