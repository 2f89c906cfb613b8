/*
 * Contract that maps a field export stream into the setup model and returns nothing.
 */
using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Spatial;
using RallaRia.CommonDataFramework.ObjectModel.Setup;

namespace RallaRia.CommonDataFramework.Plugins.RCDMapper.ImportMappers.Spatial
{
	public interface IFieldPrescriptionMapper
	{
		void Map(IFieldExportStream stream, ISetupModel setupModel);
	}
}
