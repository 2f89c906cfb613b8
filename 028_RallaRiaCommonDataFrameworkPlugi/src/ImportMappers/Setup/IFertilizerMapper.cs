/*
 * Contract for mapping IFertilizer items into Fertilizer objects, either as a whole list or one at
 * a time, using the setup model.
 */
using System.Collections.Generic;
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Setup;

namespace RallaRia.CommonDataFramework.Plugins.RCDMapper.ImportMappers.Setup
{
	public interface IFertilizerMapper
	{
		List<Fertilizer> Map(IList<IFertilizer> fertilizers, ISetupModel setupModel);
		Fertilizer Map(IFertilizer fertilizer, ISetupModel setupModel);
	}
}
