/*
 * Declares a list conversion of object-model WorkDefinition entries into a List of
 * CardModel.SetupModel WorkDefinition entries.
 */
using System.Collections.Generic;
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using sm = RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.SetupModel;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.Export.SetupModelMappers
{
	public interface IWorkDefinitionMapper
	{
		List<sm.WorkDefinition> Map(List<WorkDefinition> comWorkDefinitions);
	}
}
