/*
 * Declares reading an ADAPT implement configuration into implement automation settings, with that
 * configuration as the sole input.
 */
using ADM = AgGateway.ADAPT.ApplicationDataModel;
using RallaRia.CommonDataFramework.ObjectModel.Setup;

namespace RallaRia.CommonDataFramework.AdaptMapper.Import.Mappers
{
    public interface IImplementAutomationSettingsMapper
    {
        ImplementAutomationSettings Map(ADM.Equipment.ImplementConfiguration implementConfiguration);
    }
}
