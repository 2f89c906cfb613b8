/*
 * Contract producing a sequence of Rank objects in one call from an INavigationReference, a Frame,
 * the WorkingElement and WorkingData sequences and the ISetupModel.
 */
using System.Collections.Generic;
using RallaRia.CommonDataFramework.ObjectModel;
using RallaRia.CommonDataFramework.ObjectModel.Log;
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Log;

namespace RallaRia.CommonDataFramework.Plugins.RCDMapper.ImportMappers.Log
{
    public interface IRankMapper
    {
        IEnumerable<Rank> Map(INavigationReference navigationReference, Frame frame, IEnumerable<WorkingElement> workingElements, IEnumerable<WorkingData> workingData, ISetupModel setupModel);
    }
}
