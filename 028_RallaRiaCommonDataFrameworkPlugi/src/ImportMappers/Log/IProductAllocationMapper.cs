/*
 * Contract producing a sequence of ProductAllocation entries from a list of ILogOperation, the
 * ISetupModel, a Frame and EquipmentDynamicsSettings, the same inputs the operations context
 * contract takes.
 */
using System.Collections.Generic;
using RallaRia.CommonDataFramework.ObjectModel;
using RallaRia.CommonDataFramework.ObjectModel.Log;
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Log;

namespace RallaRia.CommonDataFramework.Plugins.RCDMapper.ImportMappers.Log
{
    public interface IProductAllocationMapper
    {
        IEnumerable<ProductAllocation> Map(IList<ILogOperation> logOperations, ISetupModel setupModel, Frame frame, EquipmentDynamicsSettings equipmentDynamicsSettings);
    }
}
