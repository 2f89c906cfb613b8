/*
 * Maps framework Operator objects to RCD IOperator objects, as a list or singly, each with an
 * ISetup. The single parameter is named operatorType.
 */
using System.Collections.Generic;
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Setup;

namespace RallaRia.CommonDataFramework.Plugins.RCDMapper.ExportMappers.Setup
{
    public interface IOperatorMapper
    {
        IList<IOperator> Map(IList<Operator> operators, ISetup setup);

        IOperator Map(Operator operatorType, ISetup setup);
    }
}
