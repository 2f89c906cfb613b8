/*
 * Contract that maps an IRcdCardModel into the given setup model and returns nothing.
 */
using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD;
using RallaRia.CommonDataFramework.ObjectModel.Setup;

namespace RallaRia.CommonDataFramework.Plugins.RCDMapper.ImportMappers.Setup
{
	public interface ISurfaceWaterManagementStreamMapper
	{
		void Map(IRcdCardModel rcdCardModel, ISetupModel setupModel);
	}
}
