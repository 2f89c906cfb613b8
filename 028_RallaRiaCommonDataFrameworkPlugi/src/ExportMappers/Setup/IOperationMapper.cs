/*
 * Maps a list of framework Operation objects to a list of RCD IOperation objects, with an ISetup
 * alongside.
 */
using System.Collections.Generic;
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Setup;

namespace RallaRia.CommonDataFramework.Plugins.RCDMapper.ExportMappers.Setup
{
    public interface IOperationMapper
    {
        IList<IOperation> Map(IList<Operation> operations, ISetup setup);
    }
}
