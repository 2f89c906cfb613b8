/*
 * Contract for mapping IFarm items into Farm objects, either as a whole list or one at a time,
 * using the setup model.
 */
using System.Collections.Generic;
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Setup;

namespace RallaRia.CommonDataFramework.Plugins.RCDMapper.ImportMappers.Setup
{
    public interface IFarmMapper
    {
        List<Farm> Map(IList<IFarm> eicFarms, ISetupModel setupModel);
        Farm Map(IFarm eicFarm, ISetupModel setupModel);
    }
}
