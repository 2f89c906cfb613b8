/*
 * Contract for mapping IImplementType items into ImplementType objects, either as a whole list or
 * one at a time, using the setup model.
 */
using System.Collections.Generic;
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Setup;

namespace RallaRia.CommonDataFramework.Plugins.RCDMapper.ImportMappers.Setup
{
	public interface IImplementTypeMapper
	{
		List<ImplementType> Map(IList<IImplementType> implementTypes, ISetupModel setupModel);
		ImplementType Map(IImplementType implementTypes, ISetupModel setupModel);
	}
}
