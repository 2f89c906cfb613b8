/*
 * Maps framework chemicals to RCD IChemical objects. The list form takes a whole Products
 * container rather than a list, and the other form maps a single Chemical.
 */
using System.Collections.Generic;
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Setup;

namespace RallaRia.CommonDataFramework.Plugins.RCDMapper.ExportMappers.Setup
{
    public interface IChemicalMapper
    {
        IList<IChemical> Map(Products products, ISetup setup);

        IChemical Map(Chemical chemical, ISetup setup);
    }
}
