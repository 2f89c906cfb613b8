/*
 * Contract for mapping IMachine items into Machine objects, either one at a time or as a whole
 * list, using the setup model.
 */
using System.Collections.Generic;
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Setup;

namespace RallaRia.CommonDataFramework.Plugins.RCDMapper.ImportMappers.Setup
{
    public interface IMachineMapper
    {
        Machine Map(IMachine machine, ISetupModel setupModel);
        List<Machine> Map(IList<IMachine> machines, ISetupModel setupModel);
    }
}
