/*
 * Declares a list conversion from object-model OperationSetup items to a List of
 * CardModel.SetupModel OperationSetup items.
 */
using System.Collections.Generic;
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using sm = RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.SetupModel;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.Export.SetupModelMappers
{
	public interface IOperationSetupMapper
	{
		List<sm.OperationSetup> Map(List<OperationSetup> comOperationSetups);
	}
}
