/*
 * Contract that maps one IImplementSettings into an ImplementSettings, with the setup model
 * available.
 */
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Setup;

namespace RallaRia.CommonDataFramework.Plugins.RCDMapper.ImportMappers.Setup
{
	public interface IImplementSettingsMapper
	{
		ImplementSettings Map(IImplementSettings implementSettings, ISetupModel setupModel);
	}
}
