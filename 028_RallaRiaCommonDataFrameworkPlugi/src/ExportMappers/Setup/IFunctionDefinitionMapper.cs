/*
 * Maps a list of framework FunctionDefinition objects to RCD IFunctionDefinition objects. Unlike
 * most mappers here, it takes no ISetup.
 */
using System.Collections.Generic;
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Setup;

namespace RallaRia.CommonDataFramework.Plugins.RCDMapper.ExportMappers.Setup
{
    public interface IFunctionDefinitionMapper
    {
        IList<IFunctionDefinition> Map(IList<FunctionDefinition> functionDefinitions);
    }
}
