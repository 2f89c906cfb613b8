/*
 * Declares reading machine automation settings out of one ADAPT machine configuration, its only
 * input.
 */
using ADM = AgGateway.ADAPT.ApplicationDataModel;
using RallaRia.CommonDataFramework.ObjectModel.Setup;

namespace RallaRia.CommonDataFramework.AdaptMapper.Import.Mappers
{
    public interface IMachineAutomationSettingsMapper
    {
        MachineAutomationSettings Map(ADM.Equipment.MachineConfiguration machineConfiguration);
    }
}
