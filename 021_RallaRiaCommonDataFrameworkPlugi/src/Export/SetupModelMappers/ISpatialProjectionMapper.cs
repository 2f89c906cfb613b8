/*
 * Declares a one-to-one conversion of an object-model SpatialProjection into a
 * CardModel.SetupModel SpatialProjection.
 */
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using sm = RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.SetupModel;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.Export.SetupModelMappers
{
	public interface ISpatialProjectionMapper
	{
		sm.SpatialProjection Map(SpatialProjection comSpatialProjection);
	}
}
