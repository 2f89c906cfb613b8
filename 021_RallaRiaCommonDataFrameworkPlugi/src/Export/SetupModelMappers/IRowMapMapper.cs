/*
 * Declares how a list of object-model RowSense items becomes a List of CardModel.SetupModel RowMap
 * items. Note that the source type name and the target type name differ.
 */
using System.Collections.Generic;
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using sm = RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.SetupModel;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.Export.SetupModelMappers
{
	public interface IRowMapMapper
	{
		List<sm.RowMap> Map(List<RowSense> rowSenses);
	}
}
