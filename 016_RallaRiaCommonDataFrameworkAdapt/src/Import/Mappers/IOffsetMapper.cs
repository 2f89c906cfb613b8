/*
 * Declares producing a log Offset either from an ADAPT reference point or from a whole machine
 * configuration.
 */
using ADM = AgGateway.ADAPT.ApplicationDataModel;
using RallaRia.CommonDataFramework.ObjectModel.Log;

namespace RallaRia.CommonDataFramework.AdaptMapper.Import.Mappers
{
    public interface IOffsetMapper
    {
        Offset Map(ADM.Equipment.ReferencePoint referencePoint);

        Offset Map(ADM.Equipment.MachineConfiguration machineConfiguration);
    }
}
