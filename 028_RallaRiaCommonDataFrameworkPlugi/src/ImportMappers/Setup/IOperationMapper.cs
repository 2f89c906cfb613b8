/*
 * Contract that maps a list of IOperation items into Operation objects, using the setup model.
 */
using System.Collections.Generic;
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Setup;

namespace RallaRia.CommonDataFramework.Plugins.RCDMapper.ImportMappers.Setup
{
    public interface IOperationMapper
    {
        List<Operation> Map(IList<IOperation> operations, ISetupModel setupModel);
    }
}
