/*
 * Declares a list conversion: object-model OperationConfig entries go in and a List of
 * CardModel.SetupModel OperationConfig entries comes back.
 */
using System.Collections.Generic;
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using sm = RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.SetupModel;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.Export.SetupModelMappers
{
	public interface IOperationConfigsMapper
	{
		List<sm.OperationConfig> Map(List<OperationConfig> operationConfigs);
	}
}
