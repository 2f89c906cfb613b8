/*
 * Declares a list conversion of object-model Season entries into a List of CardModel.SetupModel
 * Season entries.
 */
using System.Collections.Generic;
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using sm = RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.SetupModel;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.Export.SetupModelMappers
{
	public interface ISeasonMapper
	{
		List<sm.Season> Map(List<Season> seasons);
	}
}
