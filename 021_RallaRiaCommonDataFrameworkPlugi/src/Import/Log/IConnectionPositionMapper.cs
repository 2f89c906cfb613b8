/*
 * Declares a nullable-to-nullable conversion from the session EConnectionPosition enum to the
 * object-model Log ConnectionPosition, so an absent value can map to null.
 */
using cl = RallaRia.CommonDataFramework.ObjectModel.Log;
using ph = RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Models.Protobuf.session;


namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.Import.Log
{
	public interface IConnectionPositionMapper
	{
		cl::ConnectionPosition? Map(ph::EConnectionPosition? protoConnectionPosition);
	}
}
