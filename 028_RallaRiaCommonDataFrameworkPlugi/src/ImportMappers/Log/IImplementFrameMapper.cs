/*
 * Contract producing a sequence of Frame objects from an ILogConfigurationBlock, an
 * INavigationReference and the ISetupModel, the same parameters as the first IMachineFrameMapper
 * overload.
 */
using System.Collections.Generic;
using RallaRia.CommonDataFramework.ObjectModel;
using RallaRia.CommonDataFramework.ObjectModel.Log;
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Log;

namespace RallaRia.CommonDataFramework.Plugins.RCDMapper.ImportMappers.Log
{
    public interface IImplementFrameMapper
    {
        IEnumerable<Frame> Map(ILogConfigurationBlock configurationBlock, INavigationReference navigationReference, ISetupModel setupModel);
    }
}
