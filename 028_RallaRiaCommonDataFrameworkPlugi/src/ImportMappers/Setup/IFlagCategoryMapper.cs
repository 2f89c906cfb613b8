/*
 * Contract that maps IFlag items to FlagCategory objects; the single-item form is named MapSingle
 * and takes no setup model.
 */
using System.Collections.Generic;
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Setup;

namespace RallaRia.CommonDataFramework.Plugins.RCDMapper.ImportMappers.Setup
{
	public interface IFlagCategoryMapper
	{
		List<FlagCategory> Map(IList<IFlag> flags);
		FlagCategory MapSingle(IFlag flag);
	}
}
