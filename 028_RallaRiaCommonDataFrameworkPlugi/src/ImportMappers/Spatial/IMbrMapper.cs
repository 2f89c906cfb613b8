/*
 * Contract that converts an IMBR into the setup-model MBR type.
 */
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Spatial;

namespace RallaRia.CommonDataFramework.Plugins.RCDMapper.ImportMappers.Spatial
{
	public interface IMbrMapper
	{
		MBR Map(IMBR eicMbr);
	}
}
