/*
 * Contract that maps a surface water management stream against the setup model passed in the
 * parameter named field; it returns nothing.
 */
using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Spatial;
using RallaRia.CommonDataFramework.ObjectModel.Setup;

namespace RallaRia.CommonDataFramework.Plugins.RCDMapper.ImportMappers.Setup
{
	public interface ISurfaceWaterManagementMapper
	{
		void Map(ISurfaceWaterManagementStream surfaceWaterManagementStream, ISetupModel field);
	}
}
