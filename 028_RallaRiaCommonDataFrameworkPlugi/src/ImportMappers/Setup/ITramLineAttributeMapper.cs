/*
 * Contract that converts one ITramLineAttribute into a TramLineAttribute without needing the setup
 * model.
 */
using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Spatial;
using RallaRia.CommonDataFramework.ObjectModel.Setup;

namespace RallaRia.CommonDataFramework.Plugins.RCDMapper.ImportMappers.Setup
{
	public interface ITramLineAttributeMapper
	{
		TramLineAttribute Map(ITramLineAttribute tramLineAttribute);
	}
}
