/*
 * Maps framework Fertilizer objects to RCD IFertilizer objects, as a list or singly, each with an
 * ISetup. The list form accepts any IList.
 */
using System.Collections.Generic;
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Setup;

namespace RallaRia.CommonDataFramework.Plugins.RCDMapper.ExportMappers.Setup
{
    public interface IFertilizerMapper
    {
        IList<IFertilizer> Map(IList<Fertilizer> fertilizers, ISetup setup);

        IFertilizer Map(Fertilizer fertilizer, ISetup setup);
    }
}
