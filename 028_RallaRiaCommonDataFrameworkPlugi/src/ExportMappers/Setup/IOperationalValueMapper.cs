/*
 * Maps a list of framework OperationValue objects to RCD IOperationalValue objects, with an ISetup
 * passed alongside.
 */
using System.Collections.Generic;
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Setup;

namespace RallaRia.CommonDataFramework.Plugins.RCDMapper.ExportMappers.Setup
{
    public interface IOperationalValueMapper
    {
        IList<IOperationalValue> Map(IList<OperationValue> operationValues, ISetup setup);    
    }
}
