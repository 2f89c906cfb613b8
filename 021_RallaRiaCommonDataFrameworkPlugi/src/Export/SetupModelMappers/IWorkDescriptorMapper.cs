/*
 * Declares how a list of object-model Task entries becomes a List of CardModel.SetupModel
 * WorkDescriptor. Note that the source type name and the target type name differ.
 */
using System.Collections.Generic;
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using sm = RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.SetupModel;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.Export.SetupModelMappers
{
	public interface IWorkDescriptorMapper
	{
		List<sm.WorkDescriptor> Map(List<Task> tasks);
	}
}
