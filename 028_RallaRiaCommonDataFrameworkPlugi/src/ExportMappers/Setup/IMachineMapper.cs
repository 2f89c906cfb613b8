/*
 * Maps framework Machine objects to RCD IMachine objects, either as a list or one machine at a
 * time, each with an ISetup.
 */
using System.Collections.Generic;
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Setup;

namespace RallaRia.CommonDataFramework.Plugins.RCDMapper.ExportMappers.Setup
{
    public interface IMachineMapper
    {
        IList<IMachine> Map(IList<Machine> machines, ISetup setup);

        IMachine Map(Machine machine, ISetup setup);
    }
}
