/*
 * Contract that maps a list of job field definitions into WorkDefinition objects without needing
 * the setup model.
 */
using System.Collections.Generic;
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Setup;

namespace RallaRia.CommonDataFramework.Plugins.RCDMapper.ImportMappers.Setup
{
    public interface IWorkDefinitionMapper
    {
        List<WorkDefinition> Map(IList<IJobFieldDefinition> eicJobFieldDefinitions);
    }
}
