/*
 * Declares how object-model Guidance, together with a card path string, produces a
 * CardModel.SetupModel Tracks value.
 */
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using sm = RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.SetupModel;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.Export.SetupModelMappers
{
	public interface ITracksMapper
	{
		sm.Tracks Map(Guidance comGuidance, string cardPath);
	}
}
