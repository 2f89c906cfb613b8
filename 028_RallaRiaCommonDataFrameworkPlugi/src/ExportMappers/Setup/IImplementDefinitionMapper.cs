/*
 * Converts one framework ImplementDefinition into an RCD IImplementDefinition, taking an ISetup
 * alongside the definition.
 */
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Setup;

namespace RallaRia.CommonDataFramework.Plugins.RCDMapper.ExportMappers.Setup
{
    public interface IImplementDefinitionMapper
    {
        IImplementDefinition Map(ImplementDefinition cdfImplementDefinition, ISetup setup);
    }
}
