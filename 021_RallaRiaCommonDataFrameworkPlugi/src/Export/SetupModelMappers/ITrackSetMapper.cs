/*
 * Declares a list conversion of object-model TrackSet entries into a List of CardModel.SetupModel
 * TrackSet entries.
 */
using System.Collections.Generic;
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using sm = RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.SetupModel;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.Export.SetupModelMappers
{
	public interface ITrackSetMapper
	{
		List<sm.TrackSet> Map(List<TrackSet> comTrackSets);
	}
}
