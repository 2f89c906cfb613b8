/*
 * Contract for mapping IImplement items into Implement objects, either as a whole list or one at a
 * time, using the setup model.
 */
using System.Collections.Generic;
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Setup;

namespace RallaRia.CommonDataFramework.Plugins.RCDMapper.ImportMappers.Setup
{
    public interface IImplementMapper
    {
        List<Implement> Map(IList<IImplement> eicImplements, ISetupModel setupModel);
        Implement Map(IImplement implement, ISetupModel setupModel);
    }
}
