/*
 * Contract building an EquipmentModel from one ILogConfigurationBlock, with the ISetupModel passed
 * alongside; it returns a single model, not a sequence.
 */
using RallaRia.CommonDataFramework.ObjectModel;
using RallaRia.CommonDataFramework.ObjectModel.Log;
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Log;

namespace RallaRia.CommonDataFramework.Plugins.RCDMapper.ImportMappers.Log
{
    public interface IEquipmentModelMapper
    {
        EquipmentModel Map(ILogConfigurationBlock logConfigurationBlock, ISetupModel setupModel);
    }
}
