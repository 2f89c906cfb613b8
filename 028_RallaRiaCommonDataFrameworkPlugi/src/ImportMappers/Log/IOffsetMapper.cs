/*
 * Contract with three Map overloads, each returning an Offset with the ISetupModel as context; the
 * caller picks the overload by source type: IEquipmentReferencePoint, IReceiverPoint or
 * IMachineOffsets.
 */
using RallaRia.CommonDataFramework.ObjectModel;
using RallaRia.CommonDataFramework.ObjectModel.Log;
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Log;
using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Setup;

namespace RallaRia.CommonDataFramework.Plugins.RCDMapper.ImportMappers.Log
{
    public interface IOffsetMapper
    {
        Offset Map(IEquipmentReferencePoint equipmentReferencePoint, ISetupModel setupModel);

        Offset Map(IReceiverPoint receiverPoint, ISetupModel setupModel);

        Offset Map(IMachineOffsets machineOffsets, ISetupModel setupModel);
    }
}
