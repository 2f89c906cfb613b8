/*
 * Contract building one OperationsContext from a list of ILogOperation (passed as
 * logConfigurationBlock), the ISetupModel, a Frame and EquipmentDynamicsSettings;
 * ISimplePlantingContextMapper and IVarietyAssignmentMapper take this result type.
 */
using System.Collections.Generic;
using RallaRia.CommonDataFramework.ObjectModel;
using RallaRia.CommonDataFramework.ObjectModel.Log;
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Log;

namespace RallaRia.CommonDataFramework.Plugins.RCDMapper.ImportMappers.Log
{
    public interface IOperationsContextMapper
    {
        OperationsContext Map(IList<ILogOperation> logConfigurationBlock, ISetupModel setup, Frame frame, EquipmentDynamicsSettings equipmentDynamicsSettings);
    }
}
