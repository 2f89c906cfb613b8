/*
 * Contract turning a list of IMeter objects into a sequence of OpEquipmentDataUse entries for a
 * given WorkingFunction.
 */
using System.Collections.Generic;
using RallaRia.CommonDataFramework.ObjectModel;
using RallaRia.CommonDataFramework.ObjectModel.Log;
using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Log;

namespace RallaRia.CommonDataFramework.Plugins.RCDMapper.ImportMappers.Log
{
    public interface IOpEquipmentDataUseMapper
    {
        IEnumerable<OpEquipmentDataUse> Map(IList<IMeter> meters, WorkingFunction workingFunction);
    }
}
