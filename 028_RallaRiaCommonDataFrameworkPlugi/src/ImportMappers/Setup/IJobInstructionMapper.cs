/*
 * Contract that maps a list of job notes into JobInstruction objects, using the setup model.
 */
using System.Collections.Generic;
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Setup;

namespace RallaRia.CommonDataFramework.Plugins.RCDMapper.ImportMappers.Setup
{
	public interface IJobInstructionMapper
	{
		List<JobInstruction> Map(IList<IJobNote> jobNotes, ISetupModel setupModel);
	}
}
