/*
 * Declares reading MachineSettings from one ADAPT machine configuration; here the catalog comes
 * second, after the configuration.
 */
using ADM = AgGateway.ADAPT.ApplicationDataModel;
using RallaRia.CommonDataFramework.ObjectModel.Setup;

namespace RallaRia.CommonDataFramework.AdaptMapper.Import.Mappers
{
    public interface IMachineSettingsMapper
    {
        MachineSettings Map(ADM.Equipment.MachineConfiguration machineConfiguration, ADM.ADM.Catalog catalog);
    }
}
