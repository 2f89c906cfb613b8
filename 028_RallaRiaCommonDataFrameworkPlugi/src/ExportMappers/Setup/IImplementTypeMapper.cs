/*
 * Maps framework ImplementType objects to RCD IImplementType objects, either as a list or one type
 * at a time, each call also taking an ISetup.
 */
using System.Collections.Generic;
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Setup;

namespace RallaRia.CommonDataFramework.Plugins.RCDMapper.ExportMappers.Setup
{
    public interface IImplementTypeMapper
    {
        IList<IImplementType> Map(IList<ImplementType> implementTypes, ISetup setup);

        IImplementType Map(ImplementType implementType, ISetup setup);
    }
}
