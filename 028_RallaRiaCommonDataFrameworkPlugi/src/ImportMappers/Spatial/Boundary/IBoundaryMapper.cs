/*
 * Contract that maps one IBoundary into the setup model and returns nothing.
 */
using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Spatial;
using RallaRia.CommonDataFramework.ObjectModel.Setup;

namespace RallaRia.CommonDataFramework.Plugins.RCDMapper.ImportMappers.Spatial.Boundary
{
	public interface IBoundaryMapper
	{
		void Map(IBoundary eicBoundary, ISetupModel setupModel);
	}
}
