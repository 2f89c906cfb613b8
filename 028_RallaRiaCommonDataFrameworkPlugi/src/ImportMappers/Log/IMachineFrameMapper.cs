/*
 * Contract producing Frame sequences either from a log configuration block or from a given set of
 * IMachine objects scoped to one ILogTaskRegion; both overloads also take an INavigationReference
 * and the ISetupModel.
 */
using System.Collections.Generic;
using RallaRia.CommonDataFramework.ObjectModel;
using RallaRia.CommonDataFramework.ObjectModel.Log;
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Log;
using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Setup;

namespace RallaRia.CommonDataFramework.Plugins.RCDMapper.ImportMappers.Log
{
    public interface IMachineFrameMapper
    {
        IEnumerable<Frame> Map(ILogConfigurationBlock logConfigurationBlock, INavigationReference navigationReference, ISetupModel setupModel);
        IEnumerable<Frame> Map(IEnumerable<IMachine> machines, ILogTaskRegion logTaskRegion, INavigationReference navigationReference, ISetupModel setupModel);
    }
}
