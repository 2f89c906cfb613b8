/*
 * Contract that maps one IImplementOffsets into an ImplementOffsets, with the setup model
 * available.
 */
using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Setup;
using RallaRia.CommonDataFramework.ObjectModel.Setup;

namespace RallaRia.CommonDataFramework.Plugins.RCDMapper.ImportMappers.Setup
{
	public interface IImplementOffsetsMapper
	{
		ImplementOffsets Map(IImplementOffsets implementOffsets, ISetupModel setupModel);
	}
}
