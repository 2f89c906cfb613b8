/*
 * Contract for mapping IImplementModel items into ImplementModel objects, either as a whole list
 * or one at a time, using the setup model.
 */
using System.Collections.Generic;
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Setup;

namespace RallaRia.CommonDataFramework.Plugins.RCDMapper.ImportMappers.Setup
{
    public interface IImplementModelMapper
    {
        List<ImplementModel> Map(IList<IImplementModel> implementModels, ISetupModel setupModel);
        ImplementModel Map(IImplementModel implementModel, ISetupModel setupModel);
    }
}
