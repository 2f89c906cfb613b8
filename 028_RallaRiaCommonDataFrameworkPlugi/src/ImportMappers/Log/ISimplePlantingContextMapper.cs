/*
 * Contract building a SimplePlantingContext from a list of ILogOperation, a Frame and an
 * OperationsContext such as IOperationsContextMapper produces.
 */
using System.Collections.Generic;
using RallaRia.CommonDataFramework.ObjectModel;
using RallaRia.CommonDataFramework.ObjectModel.Log;
using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Log;

namespace RallaRia.CommonDataFramework.Plugins.RCDMapper.ImportMappers.Log
{
    public interface ISimplePlantingContextMapper
    {
        SimplePlantingContext Map(IList<ILogOperation> logOperations, Frame frame, OperationsContext operationsContext);
    }
}
