/*
 * Maps framework ImplementModel objects to RCD IImplementModel objects, either as a list or one
 * model at a time, each call also taking an ISetup.
 */
using System.Collections.Generic;
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Setup;

namespace RallaRia.CommonDataFramework.Plugins.RCDMapper.ExportMappers.Setup
{
    public interface IImplementModelMapper
    {
        IList<IImplementModel> Map(IList<ImplementModel> implementModels, ISetup setup);

        IImplementModel Map(ImplementModel implementModel, ISetup setup);
    }
}
