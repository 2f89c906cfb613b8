/*
 * Contract producing a sequence of Frame objects from one ILogConfigurationBlock and the
 * ISetupModel; the machine and implement frame contracts also take an INavigationReference.
 */
using System.Collections.Generic;
using RallaRia.CommonDataFramework.ObjectModel;
using RallaRia.CommonDataFramework.ObjectModel.Log;
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Log;

namespace RallaRia.CommonDataFramework.Plugins.RCDMapper.ImportMappers.Log
{
    public interface IFrameMapper
    {
        IEnumerable<Frame> Map(ILogConfigurationBlock logConfigurationBlock, ISetupModel setupModel);
    }
}
