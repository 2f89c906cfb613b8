/*
 * Contract with a void Map over an ISetup and an IRcdStream, so it works only by side effect.
 */
using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD;
using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Setup;

namespace RallaRia.CommonDataFramework.Plugins.RCDMapper.ExportMappers.Setup
{
    public interface ISourceAppVersionMapper
    {
        void Map(ISetup eicSetup, IRcdStream setupStream);
    }
}
