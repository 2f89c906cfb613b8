/*
 * Contract that reads an IRcdCardModel and, with the setup model, returns a list of FlagInstance
 * objects.
 */
using System.Collections.Generic;
using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD;
using RallaRia.CommonDataFramework.ObjectModel.Setup;

namespace RallaRia.CommonDataFramework.Plugins.RCDMapper.ImportMappers.Setup
{
	public interface IFlagInstanceMapper
	{
		List<FlagInstance> Map(IRcdCardModel rcdCardModel, ISetupModel setup);
	}
}
