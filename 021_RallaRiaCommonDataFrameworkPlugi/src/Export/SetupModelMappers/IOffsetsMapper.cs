/*
 * Declares a one-to-one conversion of an object-model MachineOffsets into the CardModel.SetupModel
 * MachineOffsets type.
 */
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using sm = RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.SetupModel;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.Export.SetupModelMappers
{
	public interface IOffsetsMapper
	{
		sm.MachineOffsets Map(MachineOffsets offsets);
	}
}
