/*
 * Contract for mapping IChemical items into Chemical objects, either as a whole list or one at a
 * time, using the setup model.
 */
using System.Collections.Generic;
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Setup;

namespace RallaRia.CommonDataFramework.Plugins.RCDMapper.ImportMappers.Setup
{
	public interface IChemicalMapper
	{
		List<Chemical> Map(IList<IChemical> chemicals, ISetupModel setupModel);
		Chemical Map(IChemical chemical, ISetupModel setupModel);
	}
}
