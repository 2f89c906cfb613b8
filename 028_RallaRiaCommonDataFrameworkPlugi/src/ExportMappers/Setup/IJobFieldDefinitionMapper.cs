/*
 * Maps a list of framework WorkDefinition objects to RCD IJobFieldDefinition objects, with an
 * ISetup passed alongside the list.
 */
using System.Collections.Generic;
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Setup;

namespace RallaRia.CommonDataFramework.Plugins.RCDMapper.ExportMappers.Setup
{
    public interface IJobFieldDefinitionMapper
    {
        IList<IJobFieldDefinition> Map(IList<WorkDefinition> fieldDefinitions, ISetup setup);
    }
}
