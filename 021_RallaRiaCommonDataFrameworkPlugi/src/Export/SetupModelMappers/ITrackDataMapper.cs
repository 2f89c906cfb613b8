/*
 * Declares a generic track-data conversion where the caller picks any CardModel.SetupModel
 * TrackData subtype with a parameterless constructor, so one method can fill any derived type.
 */
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using sm = RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.SetupModel;
using sc = RallaRia.CommonDataFramework.ObjectModel.Setup;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.Export.SetupModelMappers
{
	public interface ITrackDataMapper
	{
		T Map<T>(TrackData comTrackData) where T : sm.TrackData, new();
	}
}
