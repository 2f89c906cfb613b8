/*
 * Contract that maps a card model into the setup model and returns nothing.
 */
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD;

namespace RallaRia.CommonDataFramework.Plugins.RCDMapper.ImportMappers.Spatial
{
	public interface IGlobalStreamMapper
	{
		void Map(IRcdCardModel cardModel, ISetupModel setupModel);
	}
}
