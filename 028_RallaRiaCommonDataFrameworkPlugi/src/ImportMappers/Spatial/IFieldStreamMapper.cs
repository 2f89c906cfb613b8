/*
 * Contract that maps an IRcdCardModel into the setup model and returns nothing.
 */
using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD;
using RallaRia.CommonDataFramework.ObjectModel.Setup;

namespace RallaRia.CommonDataFramework.Plugins.RCDMapper.ImportMappers.Spatial
{
	public interface IFieldStreamMapper
	{
		void Map(IRcdCardModel rcdCardModel, ISetupModel setupModel);
	}
}
