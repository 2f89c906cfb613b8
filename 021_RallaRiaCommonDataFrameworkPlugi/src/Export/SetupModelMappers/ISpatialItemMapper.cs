/*
 * Declares a generic spatial-item conversion; the caller chooses any CardModel.SetupModel
 * SpatialItem subtype with a parameterless constructor as the result.
 */
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using sm = RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.SetupModel;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.Export.SetupModelMappers
{
	public interface ISpatialItemMapper
	{
		T Map<T>(SpatialItem comSpatialItem) where T : sm.SpatialItem, new();
	}
}
