/*
 * Contract that maps a list of IJob items into Job objects, using the setup model.
 */
using System.Collections.Generic;
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Setup;

namespace RallaRia.CommonDataFramework.Plugins.RCDMapper.ImportMappers.Setup
{
	public interface IJobMapper
	{
		List<Job> Map(IList<IJob> jobs, ISetupModel setupModel);
	}
}
