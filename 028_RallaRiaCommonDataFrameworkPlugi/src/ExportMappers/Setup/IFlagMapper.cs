/*
 * Maps a list of framework FlagCategory objects to a list of RCD IFlag objects, with an ISetup
 * passed alongside.
 */
using System.Collections.Generic;
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Setup;

namespace RallaRia.CommonDataFramework.Plugins.RCDMapper.ExportMappers.Setup
{
    public interface IFlagMapper
    {
        IList<IFlag> Map(IList<FlagCategory> flagCategories, ISetup setup);
    }
}
