/*
 * Maps framework Farm objects to RCD IFarm objects, either from a concrete List or one farm at a
 * time, each with an ISetup.
 */
using System.Collections.Generic;
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Setup;

namespace RallaRia.CommonDataFramework.Plugins.RCDMapper.ExportMappers.Setup
{
    public interface IFarmMapper
    {
        IList<IFarm> Map(List<Farm> farms, ISetup setup);

        IFarm Map(Farm farm, ISetup setup);
    }
}
