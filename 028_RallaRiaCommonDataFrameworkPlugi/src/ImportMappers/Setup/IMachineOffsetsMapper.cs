/*
 * Contract that maps one IMachineOffsets into a MachineOffsets, using the setup model.
 */
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Setup;

namespace RallaRia.CommonDataFramework.Plugins.RCDMapper.ImportMappers.Setup
{
	public interface IMachineOffsetsMapper
	{
		MachineOffsets Map(IMachineOffsets offsets, ISetupModel setupModel);
	}
}
