/*
 * Contract that maps one IImplementDefinition into an ImplementDefinition, with the setup model
 * available.
 */
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Setup;

namespace RallaRia.CommonDataFramework.Plugins.RCDMapper.ImportMappers.Setup
{
    public interface IImplementDefinitionMapper
    {
        ImplementDefinition Map(IImplementDefinition implementDefinition, ISetupModel setupModel);
    }
}
