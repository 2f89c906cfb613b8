/*
 * Declares a one-to-one conversion of an object-model RowDistance into a CardModel.SetupModel
 * RowDistance.
 */
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using sm = RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.SetupModel;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.Export.SetupModelMappers
{
	public interface IRowDistanceMapper
	{
		sm.RowDistance Map(RowDistance comRowDistance);
	}
}
