/*
 * Contract turning an ISetup into an ISetupModel; the unit system argument is optional and is null
 * when omitted.
 */
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Setup;
using RallaRia.Representation.UnitSystem;

namespace RallaRia.CommonDataFramework.Plugins.RCDMapper.ImportMappers.Setup
{
    public interface ISetupMapper
    {
        ISetupModel Map(ISetup eicSetup, UnitSystem? unitSystem = null);
    }
}
