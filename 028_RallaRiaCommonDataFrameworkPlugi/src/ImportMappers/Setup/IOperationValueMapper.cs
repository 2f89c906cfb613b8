/*
 * Contract that maps a list of IOperationalValue items into OperationValue objects, using the
 * setup model.
 */
using System.Collections.Generic;
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Setup;

namespace RallaRia.CommonDataFramework.Plugins.RCDMapper.ImportMappers.Setup
{
    public interface IOperationValueMapper
    {
        List<OperationValue> Map(IList<IOperationalValue> operationalValues, ISetupModel setupModel);
    }
}
