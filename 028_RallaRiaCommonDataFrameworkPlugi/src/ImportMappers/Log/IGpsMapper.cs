/*
 * Contract building a GPS object from an INavigationReference, given as navigationReferences, with
 * the ISetupModel passed alongside.
 */
using RallaRia.CommonDataFramework.ObjectModel;
using RallaRia.CommonDataFramework.ObjectModel.Log;
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Log;

namespace RallaRia.CommonDataFramework.Plugins.RCDMapper.ImportMappers.Log
{
    public interface IGpsMapper
    {
        GPS Map(INavigationReference navigationReferences, ISetupModel setupModel);
    }
}
