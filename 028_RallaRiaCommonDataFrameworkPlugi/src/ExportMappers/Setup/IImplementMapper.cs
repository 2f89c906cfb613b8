/*
 * Maps framework Implement objects to RCD IImplement objects, either as any IList or one implement
 * at a time, each with an ISetup.
 */
using System.Collections.Generic;
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Setup;

namespace RallaRia.CommonDataFramework.Plugins.RCDMapper.ExportMappers.Setup
{
    public interface IImplementMapper
    {
        IList<IImplement> Map(IList<Implement> implements, ISetup setup);

        IImplement Map(Implement implement, ISetup setup);
    }
}
