/*
 * Declares a nullable-to-nullable conversion from the session EConnectionType enum to the
 * object-model Log ConnectionType, so an absent value can map to null.
 */
using cl = RallaRia.CommonDataFramework.ObjectModel.Log;
using ph = RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Models.Protobuf.session;
namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.Import.Log
{
	public interface IConnectionTypeMapper
	{
		cl::ConnectionType? Map(ph::EConnectionType? protoConnectionType);
	}
}
