/*
 * Declares how a list of object-model OperationInput items is turned into a List of
 * CardModel.SetupModel OperationInput items.
 */
using System.Collections.Generic;
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using sm = RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.SetupModel;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.Export.SetupModelMappers
{
	public interface IOperationInputMapper
	{
		List<sm.OperationInput> Map(List<OperationInput> comOperationInputs);
	}
}
